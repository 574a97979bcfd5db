/*
 * A sellable tile that holds one character. SetValue stores the character and swaps the tile's
 * texture for the one the UI returns for that letter. The MeshRenderer is fetched once and cached.
 */
using UnityEngine;

public class Letter : SellableObjectBase
{
    public char letterValue;
    MeshRenderer uMeshRenderer;

    public char GetLetterValue
    {
        get
        {
            return letterValue;
        }
    }

    MeshRenderer GetMeshRenderer
    {
        get
        {
            if (!uMeshRenderer)
            {
                uMeshRenderer = GetComponent<MeshRenderer>();
            }
            return uMeshRenderer;
        }
    }

    public void SetValue(char valueToSet)
    {
        letterValue = valueToSet;
        if (debugThis)
        {
            Debug.Log(string.Format("SetValue ( valueToSet: {0} )", valueToSet), gameObject);
        }
        // Reading material gives this renderer its own material instance, so changing the texture
        // does not change other tiles that share the material.
        GetMeshRenderer.material.mainTexture = GetUi.GetLetter(valueToSet);
    }
}
