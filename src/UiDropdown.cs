using UnityEngine;
using UnityEngine.Events;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Wraps the TMP_Dropdown on the same object, which RequireComponent keeps present, and exposes the
/// selection as text, index or sprite.
/// </summary>
[AddComponentMenu("UI/Exended/Dropdown")]
[RequireComponent(typeof(TMP_Dropdown))]
public class UiDropdown : UiBase
{
    /// <summary>
    /// The dropdown cache
    /// </summary>
    TMP_Dropdown dropdown;

    /// <summary>
    /// The value text cache
    /// </summary>
    UiText valueText;

    #region setters and gettters

    /// <summary>
    /// gets the value as strning
    /// </summary>
    public string GetValueAsString
    {
        get
        {
            string strippedText;

            //reads text as a string, using the value as an int to get the option cached, and grabs the .text
            strippedText = Common.ReturnThisStringStrippedOfBBCode(GetDropdown.options[GetValueAsInt].text);
            // Bold tags are removed here, apart from the BBCode stripping. An empty options list
            // makes the index lookup above throw.
            strippedText = strippedText.Replace("<b>", string.Empty);
            strippedText = strippedText.Replace("</b>", string.Empty);

            return strippedText;
        }
    }
    /// <summary>
    /// gets the value as int
    /// </summary>
    public int GetValueAsInt
    {
        get
        {
            return GetDropdown.value;
        }
    }
    /// <summary>
    /// gets the value as a spirte
    /// </summary>
    public Sprite GetValueAsSprite
    {
        get
        {
            // Null for options filled by SetValues, which sets only their text.
            return GetDropdown.options[GetValueAsInt].image;
        }
    }
    /// <summary>
    /// gets the drop down cache
    /// </summary>
    TMP_Dropdown GetDropdown
    {
        get
        {
            // Unity's null check, so a destroyed component is fetched again.
            if (!dropdown)
            {
                dropdown = GetComponent<TMP_Dropdown>();
            }
            return dropdown;
        }
    }
    /// <summary>
    /// gets the value text cache
    /// </summary>
    public UiText GetText
    {
        get
        {
            if (!valueText)
            {
                valueText = GetComponentInChildren<UiText>();
            }
            return valueText;
        }
    }
    #endregion

    #region public calls
    /// <summary>
    /// Adds the events to listener.
    /// </summary>
    public override void AddEventsToListener()
    {
        //base
        base.AddEventsToListener();

        //add the event trigger to the dropdown
        TMP_Dropdown dropdown = GetComponent<TMP_Dropdown>();
        // Both listeners run on every value change. Each call to this method adds another pair.
        dropdown.onValueChanged.AddListener(Trigger_UiBaseEvents);

        //default
        dropdown.onValueChanged.AddListener(OnChange);
    }
    /// <summary>
    /// clears the options and fills them with the passed in values
    /// </summary>
    /// <param name="targetValues">Target values.</param>
    public void SetValues(string[] targetValues)
    {
        if (debugThis)
        {
            Debug.Log(string.Format("SetValues ( targetValues: {0} )", targetValues.Length));
        }

        // Options are replaced, not merged. The current value index is left as it is.
        GetDropdown.options.Clear();
        for (var i = 0; i < targetValues.Length; i++)
        {
            GetDropdown.options.Add(new TMP_Dropdown.OptionData {
                text = targetValues[i]
            });
        }
    }
    #endregion

    #region If Using Hacked Code Below

    /// <summary>
    /// called when this object state changes
    /// </summary>
    /// <param name="state">The newly selected index.</param>
    void OnChange(int state)
    {
        if (debugThis)
        {
            Debug.Log(string.Format("OnChange ( state: {0} )", state));
        }

    }

    #endregion
}
