/*
 * Serializable pairing of a Sounds value with the clip that plays it.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundEntry
{
	public Sounds sound;
	public AudioClip soundClip;
}
