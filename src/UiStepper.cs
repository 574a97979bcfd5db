/*
 * Steps through a list of strings and shows the selected one in a UiText, with an optional bold
 * prefix. Most changes go through SetValue, which clamps the index into the array, rewrites the
 * text, optionally raises the UiBase events and optionally wiggles the label. StepNext and
 * StepPrevious always raise events. The list can be replaced directly or from one of the
 * configured alternative sets. Start applies the serialized index, so tValue must be assigned by
 * then.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[AddComponentMenu("UI/Exended/Stepper")]
public class UiStepper : UiBase
{

	[SerializeField] private UiText tValue;
	[SerializeField] private int valueIndex = 0;
	[SerializeField] private bool sendMsgOnStart = false;
	[SerializeField] private Button bBack;
	[SerializeField] private Button bNext;
	[SerializeField] private bool wiggleOnChange = false;
	[SerializeField] private AudioClip acPrevious;
	[SerializeField] private AudioClip acNext;
	[SerializeField] private bool withPreValueTerm = true;
	[SerializeField] private string preValueTerm = "Term";

	/// <summary>
	/// GetValueAsInt parses these with int.Parse, so any entry read through it must be an integer
	/// string or exactly "Any", which maps to -1.
	/// </summary>
	[SerializeField] private string[] values = new string[]{ "put values here..." };
	[SerializeField] private UiStepperAltValues[] altValues = new UiStepperAltValues[1];

	///

	#region UNITY AWAKE & START & UPDATE

	private void Start ()
	{
		// The inspector index goes through the same clamping as runtime changes, so an
		// out-of-range serialized index is corrected here.
		SetValue( valueIndex , sendMsgOnStart );
	}

	#endregion

	///

	#region GETTERS & SETTERS

	public string[] GetValues { get { return this.values; } }

	public string GetValueAsString { get { return values[valueIndex]; } }
    public int GetValueAsInt { get { return values[valueIndex] != "Any" ? int.Parse(values[valueIndex]) : -1; } }

	public int GetValueIndex { get { return valueIndex; } }

	/// <summary>
	/// Returns the last match, so later duplicates win, and returns 0 when nothing matches, which
	/// looks the same as a match at index 0.
	/// </summary>
	public int GetIndexOfThisValue( string thisValue )
	{
		int returnThis = 0;
		for( int i = 0 ; i < values.Length ; i++ )
		{
			if( values[i] == thisValue )
			{
				returnThis = i;
			}
		}
		return returnThis;
	}

	private string GetPreTerm
	{
		get
		{
			string thisPreValue = string.Empty;
			if( withPreValueTerm )
			{
				// For example, preValueTerm "Term" gives "Term: ", and with withPreValueTerm off
				// the prefix is empty.
				thisPreValue = string.Format( "{0}: " , preValueTerm );
			}
			return thisPreValue;
		}
	}

	public bool IsAtBottom { get { return valueIndex == 0; } }

	public bool IsAtTop { get { return valueIndex == values.Length - 1; } }

	#endregion

	///

	#region SETTERS

	public void SetValues( string[] valuesToSet , int targetIndex , bool sendMsg )
	{
		if(debugThis){ Debug.Log( string.Format( "SetValues ( valuesToSet: {0} , targetIndex: {1} , sendMsg: {2} )" , valuesToSet.Length , targetIndex , sendMsg ) , gameObject ); }

		values = valuesToSet;
		// SetValue clamps targetIndex to the new array, so an index meant for the old list cannot
		// go out of range.
		SetValue( targetIndex , sendMsg );
	}

	public void SetValue( int targetIndex , bool sendMsg )
	{
		if(debugThis){ Debug.Log( string.Format( "SetValue ( targetIndex: {0} , sendMsg: {1} )" , targetIndex , sendMsg ) , gameObject ); }

		// Clamps to 0..Length-1: with 5 values, 7 becomes 4 and -2 becomes 0. On an empty array
		// the index ends at 0, and the text lookup below then throws.
		if( targetIndex > values.Length - 1 )
		{
			targetIndex = values.Length - 1;
		}
		if( targetIndex < 0 )
		{
			targetIndex = 0;
		}

		valueIndex = targetIndex;

		// With the prefix on, value "High" renders as "<b>Term: </b> High".
		tValue.Text = string.Format( "{0} {1}" , string.Format( "<b>{0}</b>" , GetPreTerm ) , GetValueAsString );

		if(sendMsg)
		{
			// Events are raised after valueIndex and the text are updated, so listeners reading
			// GetValueAsString see the new value.
			Trigger_UiBaseEvents();
		}

		if( wiggleOnChange )
		{
			TweenThis.WiggleScaleGrow( tValue.gameObject , 1.25f , 0.25f , 0 );
		}
	}

	/// <summary>
	/// Override your list of values to the chosen alt. Then sets the value of the returned value.
	/// </summary>
	/// <param name="targetIndex">Target index.</param>
	public void SetToAltValues( int targetIndex , bool sendMsg )
	{
		if(debugThis){ Debug.Log( string.Format( "SetToAltValues ( targetIndex: {0} , sendMsg: {1} )" , targetIndex , sendMsg ) , gameObject ); }

		values = altValues[targetIndex].values;
		// The array is swapped regardless and the index kept within it; the text refresh and event
		// run only when the alt's index fits the new array, so the default -1 leaves the display as
		// it was.
		valueIndex = Mathf.Min( valueIndex , values.Length - 1 );
		if( altValues[targetIndex].valueIndex > -1 && altValues[targetIndex].valueIndex < values.Length )
		{
			SetValue( altValues[targetIndex].valueIndex , sendMsg );
		}
	}

	public void SetInteractable( bool state )
	{
		if(debugThis){ Debug.Log( string.Format( "SetInteractable ( state: {0} )" , state ) , gameObject ); }

		bBack.interactable = state;
		bNext.interactable = state;
	}

	#endregion

	///

	#region EVENTS

	/// <summary>
	/// Steps forwards through list of values and updates text accordingly.
	/// </summary>
	public void StepNext()
	{
		if(debugThis){ Debug.Log( "StepNext" , gameObject ); }

		// At the top, index+1 clamps back to the same index, so the events still fire and the text
		// is rewritten with an unchanged value.
		SetValue( valueIndex + 1 , true );
	}


	/// <summary>
	/// Steps backwards through list of values and updates text accordingly.
	/// </summary>
	public void StepPrevious()
	{
		if(debugThis){ Debug.Log( "StepPrevious" , gameObject ); }

		SetValue( valueIndex - 1 , true );
	}

	#endregion

}

/// <summary>
/// One alternative value set for SetToAltValues. A valueIndex of -1 keeps the current display, and
/// an in-range index selects that entry.
/// </summary>
[System.Serializable]
public class UiStepperAltValues : SerializableBase
{
	public string readOnlyName = "this name is to help you";
	public string[] values = new string[]{ "put values here..." };
	public int valueIndex = -1;
}
