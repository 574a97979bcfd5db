/*
 * Forwards the Slider's value changes to UiBase's Trigger_UiBaseEvents once listeners are added.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Exended/Slider")]
[RequireComponent(typeof(Slider))]

public class UiSlider : UiBase
{
	public override void AddEventsToListener()
	{
		base.AddEventsToListener();

		Slider uSlider = GetComponent<Slider>();

		uSlider.onValueChanged.AddListener(Trigger_UiBaseEvents);
	}

}
