/*
 * Each serialized flag picks one moment, with enable on by default, at which the component logs a
 * message tied to its object, plays the debug sound and pauses play through Debug.Break. Several
 * flags can be on at once, each firing at its own moment.
 */
using UnityEngine;

public class DebugLogThis : GameObjectBase
{
    [SerializeField] bool triggerOnAwake;
    [SerializeField] bool triggerOnStart;
    [SerializeField] bool triggerOnEnable = true;
    [SerializeField] bool trigerOnSpawn;
    [SerializeField] bool triggerOnDisable;
    [SerializeField] bool trigerOnDespawn;

    void OnEnable()
    {
        if (triggerOnEnable)
        {
            TriggerDebugLog();
        }
    }

    void Awake()
    {
        if (triggerOnAwake)
        {
            TriggerDebugLog();
        }
    }

    void Start()
    {
        if (triggerOnStart)
        {
            TriggerDebugLog();
        }
    }

    void OnSpawn()
    {
        if (trigerOnSpawn)
        {
            TriggerDebugLog();
        }
    }

    void OnDisable()
    {
        if (triggerOnDisable)
        {
            TriggerDebugLog();
        }
    }

    void OnDespawn()
    {
        if (trigerOnDespawn)
        {
            TriggerDebugLog();
        }
    }

    public void TriggerDebugLog()
    {
        Debug.Log("HEY! LISTEN!", gameObject);
        GetSfx.PlaySound(Sounds.debug, true, 1);
        // Debug.Break pauses play mode in the editor.
        Debug.Break();
    }
}
