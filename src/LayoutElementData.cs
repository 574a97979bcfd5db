/*
 * Holds LayoutElement sizing values, each defaulting to −1. Unity's LayoutElement treats a
 * negative value as not set.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LayoutElementData 
{
	public LayoutElement layoutElementSource;
	public float minWidth = -1f;
	public float minHeight = -1f;
	public float preferredWidth = -1f;
	public float preferredHeight = -1f;
	public float flexibleWidth = -1f;
	public float flexibleHeight = -1f;

	/// <summary>
	/// Each Apply_ method writes its argument, not the stored field, to layoutElementSource; the
	/// source must be assigned before any of them is called.
	/// </summary>
	public void Apply_minWidth( float valueToSet )
	{
		this.layoutElementSource.minWidth = valueToSet;
	}

	public void Apply_minHeight( float valueToSet )
	{
		this.layoutElementSource.minHeight = valueToSet;
	}

	public void Apply_preferredWidth( float valueToSet )
	{
		this.layoutElementSource.preferredWidth = valueToSet;
	}

	public void Apply_preferredHeight( float valueToSet )
	{
		this.layoutElementSource.preferredHeight = valueToSet;
	}

	public void Apply_flexibleWidth( float valueToSet )
	{
		this.layoutElementSource.flexibleWidth = valueToSet;
	}

	public void Apply_flexibleHeight( float valueToSet )
	{
		this.layoutElementSource.flexibleHeight = valueToSet;
	}
}
