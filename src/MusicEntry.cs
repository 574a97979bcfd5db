/*
 * Serializable pairing of a music clip with its display title.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicEntry
{
	public AudioClip
		trackClip;

	public string
		trackTitle = string.Empty;
}
