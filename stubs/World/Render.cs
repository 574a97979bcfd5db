// Stand-in for UnityEngine's render assets and renderers (Unity can't run here): Shader, Material,
// Texture, Texture2D, Sprite, TextAsset, Renderer, MeshRenderer and SpriteRenderer. Nothing is drawn;
// they hold what scripts set and read back, and renderers give world bounds from their transform.
using System;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;

        public Material(Shader shader)
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        float pixelsPerUnit;
        Vector2 pivot; // normalised, (0.5, 0.5) is the centre

        /// <summary>Local box in units: rect size / pixelsPerUnit, offset so the pivot sits at the origin.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
                return new Bounds(Vector3.Scale(size, new Vector3(0.5f - pivot.x, 0.5f - pivot.y, 0f)), size);
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite { rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = "" };
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    /// <summary>A plain Renderer (or MeshRenderer) shows Unity's unit cube.</summary>
    public class Renderer : Component
    {
        Material shared;
        [NonSerialized] bool ownsMaterial; // a clone makes its own copy again, as in Unity

        public Material sharedMaterial { get { return shared; } set { shared = value; ownsMaterial = false; } }

        protected virtual Bounds localBounds { get { return new Bounds(Vector3.zero, Vector3.one); } }

        public Bounds bounds { get { return Collider.WorldBox(transform, localBounds.center, localBounds.size); } }

        /// <summary>The first read gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!ownsMaterial)
                {
                    shared = shared != null ? new Material(shared) { name = shared.name + " (Instance)" } : new Material(Shader.Find("Standard"));
                    ownsMaterial = true;
                }
                return shared;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        protected override Bounds localBounds { get { return sprite != null ? sprite.bounds : new Bounds(Vector3.zero, Vector3.zero); } }
    }
}
