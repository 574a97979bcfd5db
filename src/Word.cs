/*
 * A sellable word whose key is copied into every assigned TextMeshPro label when SyncWordToLabels
 * is called. The labels do not follow later changes to key by themselves.
 */
using UnityEngine;
using Lean;
using TMPro;

public class Word : SellableObjectBase
{
    [SerializeField] TextMeshPro[] tmpLabels = new TextMeshPro[0];

    public void SyncWordToLabels()
    {
        if (debugThis)
        {
            Debug.Log(string.Format("SyncWordToLabels"), gameObject);
        }
        for (int i = 0; i < tmpLabels.Length; i++)
        {
            tmpLabels[i].text = key;
        }
    }
}
