/*
 * Editor helpers for a group: each spawn method clones a prefab one step away, and each move
 * method shifts the group one step, always along a fixed axis. Unlike LevelBlock, it passes unit
 * vectors, and LevelBlockBase multiplies them by localScale. So the step equals the group's scale
 * on that axis (scale 3 gives 3 units), not its rendered size.
 */
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// An object added to a level so it can be moved and spawned in the scene editor
/// </summary>
public class LevelGroup : LevelBlockBase
{
    Vector3 Size
    {
        get
        {
            // Adds each child renderer's bounds size axis by axis rather than merging the bounds.
            // Two 1-unit cubes give (2,2,2) whether stacked or side by side, and with no child
            // renderers the result is zero.
            Vector3 size = Vector3.zero;
            Renderer[] childRenderers = GetComponentsInChildren<Renderer>();
            for (int i = 0; i < childRenderers.Length; i++)
            {
                size += childRenderers[i].bounds.size;
            }
            return size;
        }
    }

    /// <summary>
    /// The clone lands localScale.y above this group, because EditorSpawnClone scales the unit
    /// vector by it.
    /// </summary>
    public void EditorSpawnUp(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.up);
    }

    public void EditorSpawnForward(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.forward);
    }

    public void EditorSpawnLeft(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.left);
    }

    public void EditorSpawnRight(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.right);
    }

    public void EditorSpawnDown(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.down);
    }

    public void EditorSpawnBack(Object cloneOf)
    {
        EditorSpawnClone(cloneOf, Vector3.back);
    }

    /// <summary>
    /// Each call moves the group by its own localScale on one axis; at scale 1 that is one unit.
    /// </summary>
    public void EditorMoveUp()
    {
        EditorMove(Vector3.up);
    }

    public void EditorMoveForward()
    {
        EditorMove(Vector3.forward);
    }

    public void EditorMoveLeft()
    {
        EditorMove(Vector3.left);
    }

    public void EditorMoveRight()
    {
        EditorMove(Vector3.right);
    }

    public void EditorMoveDown()
    {
        EditorMove(Vector3.down);
    }

    public void EditorMoveBack()
    {
        EditorMove(Vector3.back);
    }
}
