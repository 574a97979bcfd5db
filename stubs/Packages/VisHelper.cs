// Stand-in for the Visualizer Studio package's VisHelper and IVisPrefabSpawnedTarget, which can't be
// had here: the range conversion and the interface of a spawned prefab's audio callback.
using System;

public static class VisHelper
{
    /// <summary>Maps value linearly from [fromMin, fromMax] to [toMin, toMax], clamped to the target range if clamp.</summary>
    public static float ConvertBetweenRanges(float value, float fromMin, float fromMax, float toMin, float toMax, bool clamp)
    {
        float result = toMin + (value - fromMin) / (fromMax - fromMin) * (toMax - toMin);
        if (clamp)
        {
            result = Math.Clamp(result, Math.Min(toMin, toMax), Math.Max(toMin, toMax));
        }
        return result;
    }
}

public interface IVisPrefabSpawnedTarget
{
    void OnSpawned(float current, float previous, float difference, float adjustedDifference);
}
