// Stand-in for UnityEditor's PrefabUtility, Undo and EditorUtility (Unity can't run here), for the
// editor-only code under UNITY_EDITOR: there is no prefab link, undo history or asset saving, so
// InstantiatePrefab is a plain Instantiate that keeps the prefab's name, and Undo/SetDirty record nothing.
namespace UnityEditor
{
    using Object = UnityEngine.Object;

    public static class PrefabUtility
    {
        public static Object InstantiatePrefab(Object assetComponentOrGameObject)
        {
            Object clone = Object.Instantiate(assetComponentOrGameObject);
            clone.name = assetComponentOrGameObject.name;
            return clone;
        }
    }

    public static class Undo
    {
        public static void RecordObject(Object objectToUndo, string name)
        {
        }

        public static void RegisterCreatedObjectUndo(Object objectToUndo, string name)
        {
        }
    }

    public static class EditorUtility
    {
        public static void SetDirty(Object target)
        {
        }
    }
}
