using UnityEngine;
using Lean;

/// <summary>
/// This script is applied at the prefab level of an sub object to despawn it after a set time
/// </summary>
public class WaitAndDespawn : MonoBehaviour
{
    [SerializeField] float waitTime = 4f;

    /// <summary>
    /// Runs every time the object is enabled, so each reuse from the pool schedules a new despawn.
    /// </summary>
    void OnEnable()
    {
        LeanPool.Despawn(gameObject, waitTime);
    }
}
