/*
 * Holds ScrollRect settings that can be pushed onto a component in one call. The defaults are
 * vertical-only, elastic scrolling with 0.1 elasticity, 0.135 deceleration and sensitivity 1.
 * There is no matching save method.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ScrollRectData
{
	public bool horizontal = false;
	public bool vertical = true;
	public ScrollRect.MovementType movementTypeScrollRect = ScrollRect.MovementType.Elastic;
	public float elasticity = 0.1f;
	public float decelerationRate = 0.135f;
	public float scrollSensitivity = 1.0f;

	public void ApplyToThisDataToThatScrollRect ( ScrollRect thatScrollRect )
	{
		thatScrollRect.horizontal = this.horizontal;
		thatScrollRect.vertical = this.vertical;
		thatScrollRect.movementType = this.movementTypeScrollRect;
		thatScrollRect.elasticity = this.elasticity;
		thatScrollRect.decelerationRate = this.decelerationRate;
		thatScrollRect.scrollSensitivity = this.scrollSensitivity;
	}
}
