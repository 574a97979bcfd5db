/*
 * Each time it is enabled, waits three seconds and loads the letter list. Then, every
 * spawnInterval while active, it buys one letter of the chosen kind if money allows and spawns it
 * at the output. The player picks the letter through ChangeTargetValue, which hands this object to
 * the dropdown chooser. SetTargetValue arms the loop, and OnDespawn disarms it so a reused
 * generator starts idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lean;

public class Generator : GridObjectBase
{
    //settings
    [SerializeField] float spawnInterval = 1f;
    //inspector
    [SerializeField] GameObject goLetter;
    [SerializeField] Transform tOutput;

    /// <summary>
    /// Stays false until a letter is chosen; while it is false the loop keeps running but spawns
    /// nothing.
    /// </summary>
    bool valueSet;
    char targetValue;
    char[] targetValueOptions = new char[0];

    void OnEnable()
    {
        StartCoroutine(Generate());
    }

    IEnumerator Generate()
    {
        yield return new WaitForSeconds(3);
        SetTargetValueOptions(WordCollectionManager.Instance.GetAllLetters);
        while (gameObject.activeInHierarchy)
        {
            if (valueSet)
            {
                int cost = WordCollectionManager.Instance.letterCost[targetValue];

                // The comparison is strictly greater, so with money exactly equal to the cost
                // nothing is bought.
                if (GetGame.GetMoney > cost)
                {
                    GetGame.AddMoney(cost * -1, transform);

                    Letter newLetter = LeanPool.Spawn(goLetter, tOutput.position, Quaternion.identity, GetGame.GetDynamicParent).GetComponent<Letter>();
                    Physics.IgnoreCollision(newLetter.GetComponent<Collider>(), GetComponent<Collider>());
                    newLetter.SetValue(targetValue);
                    newLetter.key = newLetter.GetLetterValue.ToString();
                    // The letter is worth half its cost, rounded: cost 3 gives 2, and cost 5 also
                    // gives 2 because Mathf.RoundToInt sends halves to the even integer.
                    newLetter.value = Mathf.RoundToInt(((float)cost / 2));

                    GetSfx.PlaySound(Sounds.click, false, 1);

                    //make scale and colour yellow back and forth
                    TweenThis.WiggleScaleGrow(gameObject, 1.15f, 0.25f, 0f, null, null);
                }
            }
            yield return new WaitForSeconds(spawnInterval);
        }
    }

    public char[] GetTargetValueOptions
    {
        get
        {
            return targetValueOptions;
        }
    }

    /// <summary>
    /// Returns one rich-text label per option plus a final "turn off" entry, so two options give
    /// three labels, with label i matching option i.
    /// </summary>
    public string[] GetTargetValueOptionsAsStringArray
    {
        get
        {
            string[] result = new string[targetValueOptions.Length];
            for (int i = 0; i < targetValueOptions.Length; ++i)
            {
                result[i] = string.Format("<b>{0}</b>: <i>-${1}</i>", targetValueOptions[i].ToString(), WordCollectionManager.Instance.letterCost[targetValueOptions[i]]);
            }
            result = Common.ReturnThisArrayWithThisAdded(result, "turn off");
            return result;
        }
    }

    public void SetTargetValueOptions(char[] newValueOptions)
    {
        if (debugThis) Debug.Log(string.Format("SetTargetValueOptions ( newValueOptions: {0} )", newValueOptions.Length), gameObject);

        targetValueOptions = newValueOptions;
    }

    public void SetTargetValue(char newValue)
    {
        if (debugThis) Debug.Log(string.Format("SetTargetValue ( newValue: {0} )", newValue), gameObject);

        targetValue = newValue;
        valueSet = true;
    }

    public void OnDespawn()
    {
        if (debugThis) Debug.Log("ChangeValue", gameObject);
        valueSet = false;
    }

    public void ChangeTargetValue()
    {
        // Acts only when no other click action is active; otherwise the call is ignored.
        if (Player.Instance.GetClickActionType != Player.ClickActionTypes.Nothing) return;
        Player.Instance.CloseBuildMenu();
        Player.Instance.SetClickActionType(Player.ClickActionTypes.Nothing);


        if (debugThis) Debug.Log("ChangeTargetValue", gameObject);
        GetGame.GetDropdownChooser.SetUp(this);
        if (!valueSet)
        {
            // With no letter chosen yet, the dropdown shows a prompt instead of a current choice.
            GetGame.GetDropdownChooser.uDropdown.GetText.Text = "Select a Letter to Generate";
        }
    }
}
