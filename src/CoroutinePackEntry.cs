/*
 * Keeps the list of coroutines tracked for one target GameObject. Adding and removing both
 * reassign the array to whatever the Common helper returns, so holders of the old array reference
 * do not see the change.
 */
using UnityEngine;
using System.Collections;

public class CoroutinePackEntry : SerializableBase 
{
	public GameObject target;
	public IEnumerator[] coroutines = new IEnumerator[0];

	public CoroutinePackEntry () : base () {}

	public void AddThisCoroutine ( IEnumerator thisCoroutine )
	{
		this.coroutines = Common.ReturnThisArrayWithThisAdded (this.coroutines, thisCoroutine);
	}

	public void RemoveThisCoroutine ( IEnumerator thisCoroutine )
	{
		this.coroutines = Common.ReturnThisArrayWithThisRemoved (this.coroutines, thisCoroutine);
	}
}
