/*
 * Keeps a list of the game objects currently inside this object's trigger, counting only those on
 * layer 0, and calls one registered callback whenever that list changes. Enter adds an object only
 * if it is absent, and exit removes it only if it is present, so repeated events leave both the
 * list and the callback untouched.
 */
using System;
using UnityEngine;

public class CollisionTracker : GameObjectBase
{
    [SerializeField]GameObject[] collidingWith = new GameObject[0];

    System.Action onColliderWithChange;

    public GameObject[] GetCollidingWith
    {
        get
        {
            return collidingWith;
        }
    }

    /// <summary>
    /// Replaces any earlier callback, so only one listener is held at a time; passing null stops
    /// notifications.
    /// </summary>
    public void SetOnColliderWithChange(System.Action target)
    {
        onColliderWithChange = target;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer != 0) return;
        if (debugThis) Debug.Log(string.Format("{0} has OnTriggerEnter'd on {1}", gameObject.name, other.gameObject.name), other.gameObject);

        if (!Common.DoesThisArrayContainThisValue(collidingWith, other.gameObject))
        { //doesnt contain object
            collidingWith = Common.ReturnThisArrayWithThisAdded(collidingWith, other.gameObject);
            if (onColliderWithChange != null)
            {
                onColliderWithChange();
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer != 0) return;
        if (debugThis) Debug.Log(string.Format("{0} has OnTriggerExit'd on {1}", gameObject.name, other.gameObject.name), other.gameObject);

        if (Common.DoesThisArrayContainThisValue(collidingWith, other.gameObject))
        {
            collidingWith = Common.ReturnThisArrayWithThisRemoved(collidingWith, other.gameObject);
            if (onColliderWithChange != null)
            {
                onColliderWithChange();
            }
        }
    }
}
