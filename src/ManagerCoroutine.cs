/*
 * Acts as a scene singleton that starts coroutines for callers and tracks each one in a
 * per-GameObject table. StartThisCoroutine records the enumerator under its target and then starts
 * it. StopThisCoroutine stops it and then drops it from the table, deleting the target's entry
 * once that entry's list is empty. The wait helpers wrap a delay and callback into a tracked
 * coroutine. MakeWebRequest runs an untracked coroutine that hands the response text to a
 * callback. Other code reaches the singleton through Instance, which is null until some instance's
 * Awake has run.
 */
using System;
using UnityEngine;
using System.Collections;

public class ManagerCoroutine : GameObjectBase 
{
	static ManagerCoroutine instance;
	static object singletonLock = new object ();

	/// <summary>
	/// Holds one entry per target GameObject; entries leave this table only through
	/// OnCoroutineStopOrComplete.
	/// </summary>
	CoroutinePackEntry[] coroutinePacks = new CoroutinePackEntry[0];

	/// <summary>
	/// The lock serializes the check-and-assign on the static field. When several managers exist
	/// and one is already registered, any other instance calls Destroy(this), which removes only
	/// this component.
	/// </summary>
	void Awake ()
	{
		lock (ManagerCoroutine.singletonLock) {
			var managers = FindObjectsOfType<ManagerCoroutine> ();
			if (managers != null && managers.Length > 1 && ManagerCoroutine.instance != null) {
				if (ManagerCoroutine.instance != this) {
					Debug.LogWarning ("Destroying duplicate instance game object.", this.gameObject);
					Destroy (this);
				}
			} else {
				// Instance is set when no more than one ManagerCoroutine is found, or none is set
				// yet, as when two load with the scene.
				ManagerCoroutine.instance = this;	
			}
		}
	}

	public static ManagerCoroutine Instance {
		get { return ManagerCoroutine.instance; }
	}
		
	CoroutinePackEntry GetCoroutinePackEntry (GameObject forThis)
	{
		// Unity's bool conversion on UnityEngine.Object treats destroyed objects as null too, so
		// they are rejected here.
		if (!forThis) {
			Debug.LogError ("GetCoroutinePackEntry ( forThis: null ) | why did u ask me for nothing?", this.gameObject);
			return null;
		}

		for (int i = 0; i < this.coroutinePacks.Length; i++) {
			if (this.coroutinePacks [i].target == forThis) {
				return this.coroutinePacks [i];
			}
		}

		return null;
	}

	/// <summary>
	/// Creates a new entry the first time a target is seen; later coroutines for the same target go
	/// into that existing entry.
	/// </summary>
	void OnStartCoroutine ( IEnumerator thisCoroutine , GameObject goTarget )
	{
		var target = GetCoroutinePackEntry (goTarget);
		if (target == null) {
			target = new CoroutinePackEntry ();
			target.target = goTarget;
			target.AddThisCoroutine (thisCoroutine);
			this.coroutinePacks = Common.ReturnThisArrayWithThisAdded (this.coroutinePacks, target);
		} else {
			target.AddThisCoroutine (thisCoroutine);
		}
	}

	public void OnCoroutineStopOrComplete ( IEnumerator thisCoroutine , GameObject goTarget )
	{
		var target = GetCoroutinePackEntry (goTarget);
		if (target == null) {
			Debug.LogError ("GetCoroutinePackEntry ( forThis: " + goTarget.name + " ) | can't find an entry for that", goTarget);
			return;
		}

		target.RemoveThisCoroutine (thisCoroutine);
		// An entry is dropped once its last coroutine is removed, so the table only lists targets
		// that still have tracked coroutines.
		if (target.coroutines.Length == 0) {
			this.coroutinePacks = Common.ReturnThisArrayWithThisRemoved (this.coroutinePacks, target);
		}
	}

	IEnumerator WaitAndTriggerEx (float secondsToWait, Action onDone)
	{
		yield return new WaitForSeconds (secondsToWait);
		onDone ();
	}

	IEnumerator WaitAndTriggerEx (float secondsToWait, Action[] onDone)
	{
		yield return new WaitForSeconds (secondsToWait);
		for (int i = 0; i < onDone.Length; i++) {
			onDone [i] ();
		}
	}

	IEnumerator MakeWebRequestEx (string urlToCall, Action<string> onDone)
	{
		var www = new WWW ( urlToCall );
		while (!www.isDone) {
			yield return null;
		}
		// On error onDone is never called; only the log records the failure.
		if (string.IsNullOrEmpty (www.error)) {
			onDone (www.text);
		} else {
			Debug.LogError ("An unknown error occured " + www.error + "\nurlToCall: " + urlToCall + "\neverything: " + www.text);
		}
	}

	public IEnumerator StartThisCoroutine (IEnumerator thisCoroutine , GameObject target)
	{
		// The coroutine is registered before StartCoroutine, because Unity runs its first step
		// immediately. The same enumerator is returned so the caller can pass it to
		// StopThisCoroutine later.
		OnStartCoroutine (thisCoroutine, target);
		base.StartCoroutine (thisCoroutine);
		return thisCoroutine;
	}

	public IEnumerator WaitAndTrigger (float secondsToWait, Action onDone, GameObject target)
	{
		return StartThisCoroutine (WaitAndTriggerEx (secondsToWait, onDone), target);
	}

	public IEnumerator WaitAndTriggers (float secondsToWait, Action[] onDones, GameObject target)
	{
		return StartThisCoroutine (WaitAndTriggerEx (secondsToWait, onDones), target);
	}

	public void StopThisCoroutine (IEnumerator thisCoroutine , GameObject target)
	{
		base.StopCoroutine (thisCoroutine);
		OnCoroutineStopOrComplete (thisCoroutine, target);
	}

	public void MakeWebRequest (string urlToCall, Action<string> onDone)
	{
		base.StartCoroutine ( MakeWebRequestEx ( urlToCall , onDone ) );
	}
}
