/*
 * An empty action record; its only state is SerializableBase's inherited debug flag.
 */
using UnityEngine;

[System.Serializable]
public class InfoAction : SerializableBase 
{
	public InfoAction () : base() {}
}
