/*
 * Base component that gives subclasses a per-object debugThis flag, shortcuts to the manager
 * singletons, a cached transform and lookup of a direct child by name.
 */
using UnityEngine;
using Lean;

public class GameObjectBase : MonoBehaviour
{
    public bool debugThis = false;
    Transform transformCache;

    public ManagerGame GetGame
    {
        get
        {
            return ManagerGame.Instance;
        }
    }
    public ManagerUi GetUi
    {
        get
        {
            return ManagerUi.Instance;
        }
    }
    public ManagerCoroutine GetCoroutine
    {
        get
        {
            return ManagerCoroutine.Instance;
        }
    }
    public ManagerSfx GetSfx
    {
        get
        {
            return ManagerSfx.Instance;
        }
    }
    public ManagerMusic GetMusic
    {
        get
        {
            return ManagerMusic.Instance;
        }
    }
    public ManagerDebug GetDebug
    {
        get
        {
            return ManagerDebug.Instance;
        }
    }
    public ManagerTest GetTest
    {
        get
        {
            return ManagerTest.Instance;
        }
    }

    public Transform GetTransform
    {
        get
        {
            // The transform is fetched on first access and reused after that.
            if (!transformCache)
            {
                transformCache = transform;
            }
            return transformCache;
        }
    }

    #region Transform Child
    /// <summary>
    /// Searches only direct children, in hierarchy order, and returns the first one Common.Match
    /// accepts. If none matches, it logs and returns null, so callers must check the result.
    /// </summary>
    public Transform GetTransformByName(string targetName)
    {
        foreach (Transform child in transform)
        {
            if (Common.Match(targetName, child.name, false))
            {
                return child;
            }
        }
        Debug.Log(string.Format("GetTransformByName ( targetName: {0} ) | no child by that name", targetName), gameObject);
        return null;
    }
    #endregion
}
