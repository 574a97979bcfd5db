/// <summary>
/// InfoDeck casts 1 to 4 into the suits.
/// </summary>
public enum CardSuits
{
	Clubs = 1,
	Diamonds,
	Hearts,
	Spades,
}
