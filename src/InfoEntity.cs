/*
 * Holds the shared data of any game entity: health, money, an id-keyed speed table, types,
 * inventory and tags, and lists of callbacks. ChangeHealth is the only health path shown that
 * fires the death and revive callbacks, so direct writes to health skip them. Inventory and tag
 * lookups use linear scans, while GetSpeed and ContainsTag delegate to Common helpers.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class InfoEntity : SerializableBase
{
	public string id = "id goes here...";
	public int health = 100;
	public int money = 30;
	public int inventoryLimit = 10;
	/// <summary>
	/// These are the default speed entries, read back through GetSpeed by their id strings, for
	/// example "running speed" holding 6.
	/// </summary>
	public InfoDictionary[] speeds = new InfoDictionary[]
	{
		new InfoDictionary()
		{
			id = "walking speed",
			DataType = DataTypes.Int,
			valueInt = 3
		},
		new InfoDictionary()
		{
			id = "running speed",
			DataType = DataTypes.Int,
			valueInt = 6
		},
		new InfoDictionary()
		{
			id = "crouching speed",
			DataType = DataTypes.Int,
			valueInt = 1
		}
	};
	public PokemonTypes[] types = new PokemonTypes[0];
	public InfoDictionary[] inventory = new InfoDictionary[0];
	public string[] tags = new string[0];
	/// <summary>
	/// These callbacks run in list order from Die and Revive; an exception in one stops the ones
	/// after it.
	/// </summary>
	public List<Action> onDeaths = new List<Action>();
	public List<Action> onRevives = new List<Action>();
	public List<Action<InfoDictionary>> onInventoryAdd = new List<Action<InfoDictionary>>();
	public List<Action<InfoDictionary>> onInventoryRemove = new List<Action<InfoDictionary>>();

	public InfoEntity () : base() {}

	/// <summary>
	/// Uses ordinal string equality and returns the first entry whose id matches, or null when none
	/// does.
	/// </summary>
	public InfoDictionary GetInventoryItem (string target)
	{
		for (int i = 0; i < this.inventory.Length; i++) {
			if (this.inventory [i].id == target) {
				return this.inventory [i];
			}
		}
		return null;
	}

	public int GetSpeed (string speedId)
	{
		return Common.ReturnOneWithId (speedId, this.speeds).valueInt;
	}

	public bool ContainsTag (string target)
	{
		// An empty or null tag only triggers the error log; the lookup still runs afterwards.
		if ( string.IsNullOrEmpty (target) ) {
			Debug.LogError ( this.id + " | ContainsTag | why u check for empty string!?!" );
		}
		return Common.DoesThisArrayContainThisValue (this.tags, target, true);
	}

	/// <summary>
	/// Death fires on every call that leaves health at or below 0, even if it already was: health
	/// 10 with amount −15 gives −5 and calls Die, and a later −1 calls Die again. Revive fires only
	/// when health crosses from ≤0 to &gt;0, as in −5 + 20 = 15.
	/// </summary>
	public void ChangeHealth (int amount)
	{
		if (this.debugThis) {
			Debug.Log (this.id + " | " + "ChangeHealth ( " + "amount: " + amount + " )");
		}

		var preHealth = this.health;

		this.health += amount;
		if (this.health <= 0) {
			this.Die ();
		}

		if (this.health > 0 && preHealth <= 0) {
			this.Revive ();
		}
	}

	public void AlterInventory (AddOrRemove type, InfoDictionary target)
	{
		if (this.debugThis) {
			Debug.Log ("AlterInventory ( " + "type: " + type + " , " + "target: " + target.id + " )");
		}

		switch (type)
		{	case AddOrRemove.Add:
			if (Common.DoesThisArrayContainThisValue (this.inventory, target)) {
					
			} else {
				// Appends only when the entry isn't already present, so adding the same entry
				// twice leaves one copy.
				this.inventory = Common.ReturnThisArrayWithThisAdded (this.inventory, target);
			}
				break;
			case AddOrRemove.Remove:
				break;
			default:
				Debug.LogError ( "AlterInventory ( " + "type: " + type + " , " + "target: " + target.id + " ) " + " | NO MATCH FOR THIS TYPE!!");
				break;
		}
	}

	public void OnFall (float fallDistance)
	{
		if (this.debugThis) {
			Debug.Log (this.id + " | " + "OnFall ( " + "fallDistance: " + fallDistance + " )");
		}
	}

	void Die ()
	{
		if (this.debugThis) {
			Debug.Log (this.id + " | " + "Die");
		}
		// Count is read on every pass, so callbacks added while this loop is running also get
		// invoked.
		for (int i = 0; i < this.onDeaths.Count; i++) {
			this.onDeaths [i] ();
		}
	}

	void Revive ()
	{
		if (this.debugThis) {
			Debug.Log (this.id + " | " + "Revive");
		}
		for (int i = 0; i < this.onRevives.Count; i++) {
			this.onRevives [i] ();
		}
	}
}
