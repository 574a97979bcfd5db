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
    /// World-space bounds size, so it already includes the object's scale and rotation.
    /// </summary>
    Vector3 Size
    {
        get
        {
            return GetRenderer.bounds.size;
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
    /// The offset is Size along the axis, which EditorSpawnClone then multiplies by localScale
    /// again; a 2-unit cube scaled 2 moves 4 × 2 = 8.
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
    /// Moves by one block size per call, scaled by localScale as well.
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
