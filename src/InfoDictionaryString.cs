/*
 * A plain id-and-string pair, with placeholder text as the defaults.
 */
using UnityEngine;

[System.Serializable]
public class InfoDictionaryString : SerializableBase
{
	public string id = "id goes here...";
	public string value = "value goes here...";

	public InfoDictionaryString () : base() {}
}
