/*
 * Serializable stats for a unit or a structure: level, hit points, type and the combat values. The
 * attacks array starts with one slot, which holds null until it is assigned.
 */
using UnityEngine;

[System.Serializable]
public class PokemonStats
{
	public UnitTypes unitType;
	public enum UnitTypes
	{
		unit,
		structure,
	}

	public int level = 1;
	public int hitPoints = 10;
	public PokemonTypes type = PokemonTypes.normal;
	public int attack = 10;
	public int defense = 10;
	public int attackSpecial = 10;
	public int defenseSpecial = 10;
	public int speed = 10;
	public PokemonAttack[] attacks = new PokemonAttack[1];
}
