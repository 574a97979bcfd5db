/// <summary>
/// Names the value field an InfoDictionary entry holds.
/// </summary>
public enum DataTypes
{
	Bool,
	Double,
	Float,
	Int,
	Object,
	String,
	Sprite,
}
