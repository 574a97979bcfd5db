/*
 * Hover and info hooks shared by grid objects. Each one only writes a log line when debugThis is
 * set and otherwise does nothing.
 */
using UnityEngine;

public class GridObjectBase : GameObjectBase
{
    public void OnHoverEnter()
    {
        if (debugThis)
        {
            Debug.Log(string.Format("OnHoverEnter"), gameObject);
        }
    }

    public void OnHoverExit()
    {
        if (debugThis)
        {
            Debug.Log(string.Format("OnHoverExit"), gameObject);
        }
    }

    public void ViewInfo()
    {
        if (debugThis)
        {
            Debug.Log(string.Format("ViewInfo"), gameObject);
        }
    }
}
