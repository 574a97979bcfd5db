/*
 * Serializable data for one buildable machine, with a build cost that defaults to 100.
 */
using UnityEngine;

[System.Serializable]
public class Machine : SerializableBase
{
	public GameObject
		source;

	public Sprite
		previewImage;

	public string
		description;

	public int
		costToBuild = 100;
}
