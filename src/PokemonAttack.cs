/*
 * A serializable attack with a category, a type, pp, power and accuracy. Defaults are normal type,
 * 36 pp, 50 power and 50 accuracy.
 */
using UnityEngine;

[System.Serializable]
public class PokemonAttack
{
	public Categories category;
	public enum Categories
	{
		physical, 
		special,
		status,
	}
	public PokemonTypes type = PokemonTypes.normal;
	public int pp = 36;
	public int power = 50;
	public int accuracy = 50;
}
