/*
 * Sells items on layer 9 that enter its trigger. The item glides to the output point over one
 * second and is despawned after that second. If it carries a SellableObjectBase, its value is paid
 * under its key, a sound plays and the antenna wiggles.
 */
using UnityEngine;
using Lean;

/// <summary>
/// Apon getting an object, sell it for store value
/// </summary>
public class Seller : GridObjectBase
{
    [SerializeField] Transform tOutput;
    [SerializeField] GameObject goAtenna;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer != 9)
        {
            return;
        }
        if (debugThis)
        {
            Debug.Log(string.Format("OnTriggerEnter"), other.gameObject);
        }
        TweenThis.TweenPositionWorld(other.gameObject, tOutput.position, 1f, 0, Eases.flat);
        LeanPool.Despawn(other.gameObject, 1f);
        // Items without a SellableObjectBase are still moved and despawned, but nothing is paid.
        SellableObjectBase sobj = other.GetComponent<SellableObjectBase>();
        if (!sobj)
        {
            return;
        }
        GetGame.AddMoney(sobj.value, transform, sobj.key);
        GetSfx.PlaySound(Sounds.earnPoint);
        TweenThis.WiggleScaleGrow(goAtenna, 0.25f, 0.25f);
    }
}
