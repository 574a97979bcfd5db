/*
 * A single named need, with a category and the percentage of it that is met; the percentage
 * defaults to 100.
 */
using UnityEngine;

[System.Serializable]
public class InfoActorNeed : SerializableBase
{
	public string needName = "name goes here";
	public NeedTypes needType;
	public float needPercentageMet = 100f;

	public enum NeedTypes 
	{
		Physiological, 
		Safety, 
		Social, 
		Esteem, 
		Actualization,
		Transcendence,
	}

	public InfoActorNeed () : base() {}
}
