/*
 * Each serialized flag selects one moment, which can be inspector validation, enable, awake, start
 * or disable, at which Test logs and runs the configured event list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Tester : GameObjectBase
{
    [SerializeField] bool onValidate;
    [SerializeField] bool onEnable;
    [SerializeField] bool onAwake;
    [SerializeField] bool onStart;
    [SerializeField] bool onDisable;
    [SerializeField] ReorderableEventList toTrigger = new ReorderableEventList();

    /// <summary>
    /// OnValidate runs in the editor when inspector values change, so with this flag on, editing
    /// the component fires the events.
    /// </summary>
    void OnValidate()
    {
        if (!onValidate) return;
        Test();
    }

    void OnEnable()
    {
        if (!onEnable) return;
        Test();
    }

    void Awake()
    {
        if (!onAwake) return;
        Test();
    }

    void Start()
    {
        if (!onStart) return;
        Test();
    }

    void OnDisable()
    {
        if (!onDisable) return;
        Test();
    }

    public void Test()
    {
        Debug.Log("Test", gameObject);

        if(toTrigger.List.Count > 0)
        {
            UIEventDelegate.EventDelegate.Execute(toTrigger.List);
        }
    }
}
