/*
 * Asset holding tuning values grouped under inspector headers: a debug flag, three wheel z
 * positions and two UI colours.
 */
using UnityEngine;

[System.Serializable]
public class TestScriptableObject : ScriptableObject
{
    [Header("Debug")]
    public bool debugMode;
    [Header("Wheel positions")]
    public float nearZPosition;
    public float middleZPosition;
    public float distantZPosition;
    [Header("Colors")]
    public Color buttonBgColor;
    public Color hudForegroundColor;
}
