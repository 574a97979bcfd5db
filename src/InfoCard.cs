/*
 * A playing card whose text label is built from its value and suit enum names.
 */
using UnityEngine;

[System.Serializable]
public class InfoCard : SerializableBase 
{
	public CardSuits CardSuit = CardSuits.Clubs;
	public CardValues CardValue = CardValues.Ace;

	public InfoCard () : base () {}

	public string GetValueAsString {
		get {
			// Only Joker_Big drops the suit and prints just its value name; every other value,
			// Joker or not, gets the "value of suit" form.
			if (this.CardValue == CardValues.Joker_Big) {
				return this.CardValue.ToString ();
			} else {
				return this.CardValue + " of " + this.CardSuit;
			}
		}
	}
}
