/*
 * Shows the generator selection panel for one target and applies the option picked in its
 * dropdown. SetUp clears both stored targets, keeps the one passed in, fills the dropdown with a
 * generator's options, and fades the panel in over 0.25 seconds. SelectDropdown then acts on
 * whichever target is set and fades the panel out through HideDropDown. The panel is deactivated
 * only once that fade completes.
 */
using System;
using UnityEngine;

[Serializable]
public class DropdownChooser : SerializableBase
{
	public UiDropdown
		uDropdown;


	private Generator
		targetGenerator;

	private Combiner
		targetCombiner;


	public void
		SetUp(Generator target)
	{
		// Clearing both targets first means only the latest SetUp call decides what SelectDropdown
		// acts on.
		ResetThis();

		targetGenerator = target;
		uDropdown.SetValues(target.GetTargetValueOptionsAsStringArray);

		ShowDropdown();
	}

	public void
		SetUp(Combiner target)
	{
		ResetThis();

		targetCombiner = target;

		ShowDropdown();
	}


	private void
		ShowDropdown()
	{
		CanvasGroup
			uCanvasGroup = GetUi.GetCanvasGroup("GeneratorSelection");

		GetUi.GetDropdown("DropdownGeneratorSelection");

		uCanvasGroup.gameObject.SetActive(true);
		TweenThis.TweenAlpha(uCanvasGroup, 1f, 0.25f, 0f, Eases.easeInAndOut, null, CancelTweenIfTweeningTypes.cancelIfTweening);
	}

	private void
		ResetThis()
	{
		targetGenerator = null;
		targetCombiner = null;
	}

	public void
		SelectDropdown()
	{
		if (targetGenerator)
		{
			// The exact option "turn off" despawns the generator. Any other option passes only its
			// first character, so an option reading "B something" sets the target value to 'B'.
			if (uDropdown.GetValueAsString == "turn off")
			{
				targetGenerator.OnDespawn();
			}
			else
			{
				Debug.Log(uDropdown.GetValueAsString);
				targetGenerator
					.SetTargetValue(uDropdown.GetValueAsString[0]);
			}
		}
		else if (targetCombiner)
		{
		}
		else
		{
			Debug.LogError("wtf");
		}

		HideDropDown();
	}

	public void
		HideDropDown()
	{
		CanvasGroup
			GeneratorSelection = GetUi.GetCanvasGroup("GeneratorSelection");

		TweenThis.TweenAlpha(
			GeneratorSelection,
			0f,
			0.25f,
			0f,
			Eases.easeInAndOut,
			() => { GeneratorSelection.gameObject.SetActive(false); },
			CancelTweenIfTweeningTypes.cancelIfTweening
		);
	}
}
