/*
 * Drives a segmented control from a serialized list of elements, each pairing a UiToggle with its
 * background Image, label and string value. The SetOnlyThisToggleToTrue overloads select by
 * toggle, index or value by writing isOn on every element, then call OnChange, which restyles all
 * elements and raises the UiBase events. The reads scan for the last element that is on and return
 * its value or index. MoveDown and MoveUp shift the selection by one within the list bounds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UiToggleGroup : UiBase
{

	[SerializeField] private int defaultValue = 0;

	[SerializeField] private GameObject goSegmentedControlToggle;
	/// <summary>
	/// Label color for elements that are off; elements that are on get white labels in OnChange.
	/// </summary>
	[SerializeField] private Color color;

	/// <summary>
	/// Sprites are picked by position: the first element uses Left, the last uses Right, and all
	/// others use Middle.
	/// </summary>
	[SerializeField] private Sprite iLeftOn;
	[SerializeField] private Sprite iMiddleOn;
	[SerializeField] private Sprite iRightOn;

	[SerializeField] private Sprite iLeftOff;
	[SerializeField] private Sprite iMiddleOff;
	[SerializeField] private Sprite iRightOff;

	private bool blockNextChange = false;
	private bool started = false;

	private ToggleGroup tg;
	private ToggleGroup GetToggleGroup{ get { if( !tg ){ tg = GetComponent<ToggleGroup>(); } return tg; } }

	/// <summary>
	/// Order defines the index that GetValueAsInt returns and the left-to-right sprite positions.
	/// Each uToggle is dereferenced without a null check in most members.
	/// </summary>
	[SerializeField] private UiToggleGroupElement[] toggleGroupElements = new UiToggleGroupElement[0];

	///

	#region UNITY AWAKE & START & UPDATE & DESTROY

	private void Start ()
	{
		GenerateSegmentedControlToggle();
	}

	#endregion

	///

	#region GETTERS & SETTERS

	public string GetValueAsString
	{
		get
		{
			string valueToReturn = string.Empty;

			// Indexing element 0 needs a non-empty list. An unassigned first toggle triggers Start
			// before the scan.
			if( toggleGroupElements[0].uToggle == null ) { Start(); }

            for( int i = 0; i < toggleGroupElements.Length; i++ )
            {
				// If several toggles are on, the last one wins. If none is on, the empty string is
				// returned.
				if( toggleGroupElements[i].uToggle.GetIsOn )
                {
					valueToReturn = toggleGroupElements[i].valueIfTrue;
                }
            }

            return valueToReturn;
		}
	}

	public int GetValueAsInt
	{
		get
		{
			int valueToReturn = 0;
			for( int i = 0 ; i < toggleGroupElements.Length ; i++ )
			{
				if( toggleGroupElements[i].uToggle.GetIsOn)
				{
					// When no toggle is on, this still returns 0, the same as when the first
					// element is on.
					valueToReturn = i;
				}
			}
			return valueToReturn;
		}
	}

	public bool CanGoDown
	{
		get
		{
			// With element 0 on, 0-1 = -1 fails the check, so CanGoDown is false.
			return ( GetValueAsInt - 1 ) >= 0;
		}
	}

	public bool CanGoUp
	{
		get
		{
			// With 3 elements and index 2 on, 3 is not <= 2, so CanGoUp is false.
			return ( GetValueAsInt + 1  ) <= ( toggleGroupElements.Length - 1 );
		}
	}

	#endregion

	///

	#region SETTERS

	public void SetOnlyThisToggleToTrue( UiToggle thisToggle )
	{
		if(debugThis){ Debug.Log( string.Format( "SetOnlyThisToggleToTrue ( thisToggle: {0} )" , thisToggle.gameObject.name ) , thisToggle.gameObject ); }

		for( int i = 0 ; i < toggleGroupElements.Length ; i++ )
		{
			// Compares by reference, so a toggle outside the list turns every element off. Each
			// isOn write whose value flips raises that Toggle's onValueChanged before OnChange
			// below runs.
			toggleGroupElements[i].uToggle.GetToggle.isOn = toggleGroupElements[i].uToggle == thisToggle;
		}

		OnChange();

	}

	public void SetOnlyThisToggleToTrue( int thisToggle )
	{
		if(debugThis){ Debug.Log( string.Format( "SetOnlyThisToggleToTrue ( thisToggleValue: {0} )" , thisToggle ) , gameObject ); }

		for( int i = 0 ; i < toggleGroupElements.Length ; i++ )
		{
			// An index outside 0..Length-1 leaves every element off.
			toggleGroupElements[i].uToggle.GetToggle.isOn = i == thisToggle ;
		}

		OnChange();
	}

	public void SetOnlyThisToggleToTrue( string thisToggleValue )
	{
		if(debugThis){ Debug.Log( string.Format( "SetOnlyThisToggleToTrue ( thisToggleValue: {0} )" , thisToggleValue ) , gameObject ); }

		for( int i = 0 ; i < toggleGroupElements.Length ; i++ )
		{
			// Every element whose valueIfTrue matches is turned on, so duplicate values select
			// several at once.
			toggleGroupElements[i].uToggle.GetToggle.isOn = toggleGroupElements[i].valueIfTrue == thisToggleValue ;
		}

		OnChange();
	}

	public void SetInteractable( bool state )
	{
		if(debugThis){ Debug.Log( string.Format( "SetInteractable ( state: {0} )" , state ) , gameObject ); }

        for (int i = 0; i < toggleGroupElements.Length; i++)
        {
			toggleGroupElements[i].uToggle.GetToggle.interactable = state;
        }
	}

	#endregion

	///

	#region EVENTS

	public void OnChangeWithBool( bool state )
	{
		// Matches the bool signature of Toggle onValueChanged listeners. The state is ignored, and
		// the whole group is restyled from the current toggles.
		if(debugThis){ Debug.Log( string.Format( "OnChangeWithBool ( state: {0} )" , state ) , gameObject ); }

		OnChange();
	}

	public void OnChange()
	{
		if(debugThis){ Debug.Log( "OnChange" , gameObject ); }

		for( int i = 0 ; i < toggleGroupElements.Length ; i++ )
		{
			var thisToggle = toggleGroupElements[i];

			bool thisIsOn = toggleGroupElements[i].uToggle.GetIsOn;

			///

			thisToggle.uText.GetTextMeshProUGUI.color = !thisIsOn ? color : Color.white;

			// Index 0 is checked first, so a group with one element uses the Left sprites.
			if( i == 0 )
			{
				thisToggle.iToggle.sprite = !thisIsOn ? iLeftOff : iLeftOn;
			}
			else if( i == toggleGroupElements.Length - 1 )
			{
				thisToggle.iToggle.sprite = !thisIsOn ? iRightOff : iRightOn;
			}
			else
			{
				thisToggle.iToggle.sprite = !thisIsOn ? iMiddleOff : iMiddleOn;
			}

		}

		// Group events are raised once, after every element is styled.
		Trigger_UiBaseEvents();

		blockNextChange = false;
	}

	#endregion

	///

	#region INTERFACE INPUT

	public void GenerateSegmentedControlToggle()
	{
		if(debugThis){ Debug.Log( "GenerateSegmentedControlToggle" , gameObject ); }
	}
	#endregion

	///

	#region INPUT COMMANDS

	private void MoveDown()
	{
		if( !CanGoDown ) { return; }
		if(debugThis){ Debug.Log( "MoveDown" , gameObject ); }
		// Steps from the last element that is on. The bound check avoids index -1, which would
		// turn every element off.
		SetOnlyThisToggleToTrue( GetValueAsInt - 1 );
	}

	private void MoveUp()
	{
		if (!CanGoUp) { return; }
		if(debugThis){ Debug.Log( "MoveUp" , gameObject ); }
		// The bound check avoids an index past the end, which would leave every element off.
		SetOnlyThisToggleToTrue( GetValueAsInt + 1 );
	}

	#endregion

}

/// <summary>
/// One segment: the UiToggle read for its on state, the Image whose sprite OnChange swaps, the
/// label it recolors, and the string that GetValueAsString returns when it is on.
/// </summary>
[System.Serializable]
public class UiToggleGroupElement
{
	public UiToggle uToggle;
	public Image iToggle;
	public UiText uText;
	public string valueIfTrue = "value goes here...";
}
