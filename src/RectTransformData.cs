/*
 * Holds a serializable snapshot of RectTransform layout values, which SaveThisRectTransformData
 * captures and ApplyToThisDataToThatRectTransform restores. The fields default to centred anchors
 * and pivot and a 100×100 size delta.
 */
using UnityEngine;

[System.Serializable]
public class RectTransformData
{
	public Vector2 localPosition = Vector2.zero;
	public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
	public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
	public Vector2 anchoredPosition = Vector2.zero;
	public Vector2 sizeDelta = new Vector2 ( 100f , 100f );
	public Vector2 pivot = new Vector2(0.5f, 0.5f);

	public void ApplyToThisDataToThatRectTransform ( RectTransform thatRectTransform )
	{
		// The Vector2 widens to a Vector3 with z = 0. anchoredPosition is written after the
		// anchors, so its x and y are the final position relative to those anchors.
		thatRectTransform.localPosition = this.localPosition;
		thatRectTransform.anchorMin = this.anchorMin;
		thatRectTransform.anchorMax = this.anchorMax;
		thatRectTransform.anchoredPosition = this.anchoredPosition;
		thatRectTransform.sizeDelta = this.sizeDelta;
		thatRectTransform.pivot = this.pivot;
	}

	public void SaveThisRectTransformData ( RectTransform thisRectTransformData )
	{
		// Narrowing localPosition to Vector2 drops z, so applying the snapshot later resets z to
		// 0.
		this.localPosition = thisRectTransformData.localPosition;
		this.anchorMin = thisRectTransformData.anchorMin;
		this.anchorMax = thisRectTransformData.anchorMax;
		this.anchoredPosition = thisRectTransformData.anchoredPosition;
		this.sizeDelta = thisRectTransformData.sizeDelta;
		this.pivot = thisRectTransformData.pivot;
	}
}
