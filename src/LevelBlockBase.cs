using UnityEngine;
using UnityEngine.Networking;
#if UNITY_EDITOR
using UnityEditor;
#endif

[DisallowMultipleComponent]
public class LevelBlockBase : MonoBehaviour
{
    public void EditorSpawnClone(Object cloneOf, Vector3 direction)
    {
#if UNITY_EDITOR
        GameObject clone = PrefabUtility.InstantiatePrefab(cloneOf) as GameObject;
        Undo.RecordObject(clone.transform, "Spawn Clone");
        Undo.RegisterCreatedObjectUndo(clone, "Spawn Clone");
        clone.isStatic = gameObject.isStatic;
        clone.transform.position = transform.position + Vector3.Scale(transform.localScale, direction);
        clone.transform.parent = transform.parent;
        clone.transform.rotation = transform.rotation;
        clone.transform.localScale = transform.localScale;
#endif
    }

    public void EditorMove(Vector3 direction)
    {
#if UNITY_EDITOR
        Undo.RecordObject(transform, "EditorMove");
        transform.position = transform.position + Vector3.Scale(transform.localScale, direction);
#endif
    }
}
