// Stand-in for UnityEngine.UI's Graphic, Image and RawImage and for UnityEngine's CanvasGroup (Unity
// can't run here): what they hold (colour, sprite, texture, alpha); nothing is drawn.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }
}

namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        float a = 1f;

        // Kept within 0..1, as in Unity.
        public float alpha
        {
            get { return a; }
            set { a = Mathf.Clamp01(value); }
        }
    }
}
