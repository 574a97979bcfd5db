/*
 * Entity data that adds attractor and repeller GameObject lists, both empty by default.
 */
using UnityEngine;

public class InfoAi : InfoEntity 
{
	public GameObject[] attractors = new GameObject[0];
	public GameObject[] repels = new GameObject[0];

	public InfoAi () : base () {}
}
