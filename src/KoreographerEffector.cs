/*
 * Binds Koreographer track event ids to lists of event delegates. On Start, each serialized entry
 * registers its TriggerEvent for its id with the Koreographer singleton, and OnDestroy unregisters
 * the same pairs. As a result, an entry's delegate list runs whenever a matching event fires. An
 * empty entry array registers nothing.
 */
using UnityEngine;
using SonicBloom.Koreo;

public class KoreographerEffector : GameObjectBase
{
    [SerializeField] KoreographerEffectorEntry[] koreographerEffectorEntries = new KoreographerEffectorEntry[0];

    void Start()
    {
        for (int i = 0; i < koreographerEffectorEntries.Length; i++)
        {
            Koreographer.Instance.RegisterForEvents(koreographerEffectorEntries[i].trackEventId, koreographerEffectorEntries[i].TriggerEvent);
        }
    }

    void OnDestroy()
    {
        for (int i = 0; i < koreographerEffectorEntries.Length; i++)
        {
            // Unregistering uses the same id and the same entry's method group as registration, so
            // each pair matches the one added in Start.
            Koreographer.Instance.UnregisterForEvents(koreographerEffectorEntries[i].trackEventId, koreographerEffectorEntries[i].TriggerEvent);
        }
    }
}

[System.Serializable]
public class KoreographerEffectorEntry : SerializableBase
{
    [Tooltip("Any mark in a Koreographer Track Section with this name will trigger")] public string trackEventId = string.Empty;
    public ReorderableEventList toTrigger = new ReorderableEventList();

    public void TriggerEvent(KoreographyEvent evt)
    {
        // The event payload is ignored, and an empty list skips Execute entirely.
        if (toTrigger.List.Count > 0)
        {
            UIEventDelegate.EventDelegate.Execute(toTrigger.List);
        }
    }
}
