// Stand-in for the Debug Draw Extension package (DebugExtension), which can't be had here: it draws
// editor gizmos, and nothing is drawn here, so its call does nothing.
using UnityEngine;

public static class DebugExtension
{
    public static void DrawArrow(Vector3 position, Vector3 direction, Color color)
    {
    }
}
