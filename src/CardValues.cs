/// <summary>
/// InfoDeck casts 1 to 13 into the values; the jokers come after.
/// </summary>
public enum CardValues
{
	Ace = 1,
	Two,
	Three,
	Four,
	Five,
	Six,
	Seven,
	Eight,
	Nine,
	Ten,
	Jack,
	Queen,
	King,
	Joker_Small,
	Joker_Big,
}
