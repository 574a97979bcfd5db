/*
 * Wraps the required TextMeshProUGUI on this object, fetching and caching it on first access so
 * Text and SetAlpha can be called without any setup order.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

[RequireComponent(typeof(TextMeshProUGUI))]
public class UiText : UiBase
{

	private TextMeshProUGUI uTextMeshProUGUI;
	public TextMeshProUGUI GetTextMeshProUGUI { get { if( !uTextMeshProUGUI ){ uTextMeshProUGUI = GetComponent<TextMeshProUGUI>(); } return uTextMeshProUGUI; } }

	public string Text
	{
		get { return GetTextMeshProUGUI.text; }
		set { GetTextMeshProUGUI.text = value; }
	}

	public void SetAlpha( float valueToSet )
	{
		GetTextMeshProUGUI.alpha = valueToSet;
	}
}
