using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// A single block that clones or moves itself by one of its own render sizes in the editor.
/// </summary>
[RequireComponent(typeof(Renderer))]
public class LevelBlock : LevelBlockBase
{
    Renderer mRenderer;

    /// <summary>
    /// World-space bounds size with the object's scale taken out, as EditorSpawnClone and
    /// EditorMove scale it again.
    /// </summary>
    Vector3 Size
    {
        get
        {
            Vector3 scale = transform.localScale;
            return Vector3.Scale(GetRenderer.bounds.size, new Vector3(1f / scale.x, 1f / scale.y, 1f / scale.z));
        }
    }

    Renderer GetRenderer
    {
        get
        {
            if (!mRenderer)
            {
                mRenderer = GetComponent<Renderer>();
            }
            return mRenderer;
        }
    }

    /// <summary>
    /// The offset is Size along the axis, which EditorSpawnClone multiplies by localScale; a
    /// 1-unit cube scaled 2 lands its clone 2 away.
    /// </summary>
    public void EditorSpawnUp(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.up * Size.y);
    }

    public void EditorSpawnForward(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.forward * Size.z);
    }

    public void EditorSpawnLeft(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.left * Size.x);
    }

    public void EditorSpawnRight(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.right * Size.x);
    }

    public void EditorSpawnDown(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.down * Size.y);
    }

    public void EditorSpawnBack(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.back * Size.z);
    }

    /// <summary>
    /// Moves by one rendered block size per call.
    /// </summary>
    public void EditorMoveUp()
    {
        EditorMove(Vector3.up * Size.y);
    }

    public void EditorMoveForward()
    {
        EditorMove(Vector3.forward * Size.z);
    }

    public void EditorMoveLeft()
    {
        EditorMove(Vector3.left * Size.x);
    }

    public void EditorMoveRight()
    {
        EditorMove(Vector3.right * Size.x);
    }

    public void EditorMoveDown()
    {
        EditorMove(Vector3.down * Size.y);
    }

    public void EditorMoveBack()
    {
        EditorMove(Vector3.back * Size.z);
    }
}
