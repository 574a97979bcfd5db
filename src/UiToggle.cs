/*
 * Extends the required Unity Toggle so that each value change raises the UiBase events and can
 * wiggle the toggle's graphic. The child label and the parent UiToggleGroup are found lazily and
 * cached.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[AddComponentMenu("UI/Exended/Toggle")]
[RequireComponent(typeof(Toggle))]
public class UiToggle : UiBase
{

	[SerializeField] private bool wiggleOnChange = false;

	private Toggle uToggle;
	public Toggle GetToggle { get { if( !uToggle ){ uToggle = GetComponent<Toggle>(); } return uToggle; } }

	private UiText uText;
	public UiText GetText{ get { if( !uText ){ uText = GetComponentInChildren<UiText>(); } return uText; } }	

	private UiToggleGroup uToggleGroup;
	public UiToggleGroup GetToggleGroup{ get { if( !uToggleGroup ){ uToggleGroup = GetComponentInParent<UiToggleGroup>(); } return uToggleGroup; } }

	public bool GetIsOn { get { return GetToggle.isOn; } }

	public override void AddEventsToListener ()
	{
		base.AddEventsToListener ();
		// Both listeners run on every onValueChanged, including isOn changes made from code such
		// as by UiToggleGroup. The events are raised before the wiggle because the listeners are
		// registered in that order.
		GetToggle.onValueChanged.AddListener( ( state ) => Trigger_UiBaseEvents() );
		GetToggle.onValueChanged.AddListener( ( state ) => OnChange( state ) );
	}

	private void OnChange( bool state )
	{
		if( wiggleOnChange )
		{
			TweenThis.WiggleScaleGrow( GetToggle.graphic.gameObject , 1.25f , 0.25f , 0 );
		}
	}

	public void SetBold()
	{
	}

}
