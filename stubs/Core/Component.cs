// Stand-in for UnityEngine's Component, Behaviour and MonoBehaviour (Unity can't run here): the
// look-ups forward to the GameObject; enabled propagates (OnEnable/OnDisable); coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        [NonSerialized] internal bool awoken, live, started, startQueued;

        protected Component()
        {
            go = Lifecycle.adding;
            Lifecycle.adding = null;
        }

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return go.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return go.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return go.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField != value)
                {
                    enabledField = value;
                    Lifecycle.Refresh(this);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledField && go.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (destroyed || !go.activeInHierarchy || go.IsAsset)
            {
                Debug.LogError(string.Format("Coroutine couldn't be started because the the game object '{0}' is inactive!", name), this);
                return null;
            }
            var co = new Coroutine(this, routine);
            Coroutine.running.Add(co);
            co.Advance();
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in Coroutine.running)
            {
                if (co.owner == this && co.routine == routine)
                {
                    co.done = true;
                }
            }
        }
    }
}
