/*
 * Shared data for sellable things: a key, a money value and a particle prefab. ForceRecoup pays
 * back a third of the value, rounded, spawns the particle and returns the object to the pool.
 */
using UnityEngine;
using Lean;

public class SellableObjectBase : GameObjectBase
{
    public string key;
    public int value;
    public GameObject goParticlePood;

    public void ForceRecoup()
    {
        if (debugThis)
        {
            Debug.Log(string.Format("ForceRecoup"), gameObject);
        }
        // A third of 10 is 3.33, paid as 3; a third of 5 is 1.67, paid as 2.
        GetGame.AddMoney(Mathf.RoundToInt(value * 1f/3f), transform);
        LeanPool.Spawn(goParticlePood, transform.position, Quaternion.identity);
        LeanPool.Despawn(gameObject);
    }
}
