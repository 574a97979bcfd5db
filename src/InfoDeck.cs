/*
 * A card deck stored as a list whose front, index 0, is the top card. InitiateDeck fills the list,
 * Shuffle reorders it in place, Draw removes the top card, and Add puts a card on the bottom.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class InfoDeck : SerializableBase 
{
	public List<InfoCard> cards = new List<InfoCard>();

	public InfoDeck () : base () {}

	public void InitiateDeck (bool includeJokers)
	{
		if (this.debugThis) {
			Debug.Log ("Initiate Deck ( includeJokers: " + includeJokers + " )");
		}

		// Appends 13 value indices times 4 suit indices, 52 cards in all, cast straight to the
		// enums; the cards are added after any already in the list, which is not cleared first.
		for (int i = 1; i <= 13; i++) {
			for (int j = 1; j <= 4; j++) {
				this.cards.Add (new InfoCard () { CardSuit = (CardSuits)j , CardValue = (CardValues)i});
			}	
		}
	}

	public InfoCard Draw {
		get { 
			// On an empty list the List indexer throws ArgumentOutOfRangeException before anything
			// is removed.
			var card = this.cards [0];
			this.cards.RemoveAt (0);
			if (this.debugThis) {
				Debug.Log ("draw " + card.GetValueAsString);	
			}
			return card;	
		}
	}

	public void Add (InfoCard cardToAdd)
	{
		if (this.debugThis) {
			Debug.Log ("add " + cardToAdd.GetValueAsString);	
		}
		this.cards.Add (cardToAdd);
	}

	public void Shuffle ()
	{
		if (this.debugThis) {
			Debug.Log ("Shuffle");	
		}
		int n = this.cards.Count;
		for (int i = 0; i < n; i++) {
			InfoCard tmp = this.cards [i];
			// Random.Range with int bounds excludes the upper bound, so r lies in i..n-1 and each
			// position takes a card from the not-yet-fixed tail (a Fisher–Yates shuffle); for n =
			// 3, i = 0 picks from 0–2 and i = 1 picks from 1–2.
			int r = UnityEngine.Random.Range (i, n);
			this.cards [i] = this.cards [r];
			this.cards [r] = tmp;
		}
	}
}
