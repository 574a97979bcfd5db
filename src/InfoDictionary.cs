/*
 * Holds an id together with one value, kept in typed slots. DataType marks which slot is meant,
 * but nothing here enforces that.
 */
using UnityEngine;

[System.Serializable]
public class InfoDictionary : SerializableBase 
{
	public string id = "id goes here...";
	public DataTypes DataType = DataTypes.Int;
	public bool valueBool;
	public double valueDouble;
	public float valueFloat;
	public int valueInt;
	public object valueObject;
	public string valueString;
	public Sprite valueSprite;

	public InfoDictionary () : base() {}
}
