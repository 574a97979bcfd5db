/*
 * When its trigger method is called, marks this object and every descendant as static, including
 * inactive ones.
 */
using UnityEngine;

public class MakeStaticRecursively : GameObjectBase
{
    public void MakeStaticRecursively_trigger()
    {
        Transform[] trans = GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < trans.Length; i++)
        {
            trans[i].gameObject.isStatic = true;
        }
    }
}
