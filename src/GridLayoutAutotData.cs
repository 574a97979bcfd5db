/*
 * Holds a serializable snapshot of a UiGridLayoutAuto's settings: the column flag, the column and
 * row counts, cell size, constraint, spacing, start axis and start corner. SaveThisGridLayoutData
 * copies a live component's values into these fields. ApplyToThisDataToThatGridLayoutData writes
 * them back to a component. The two methods mirror each other field for field, so saving and then
 * applying restores the same nine values.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GridLayoutAutotData 
{
	public bool isColumn;
	public int columns = 1;
	public int rows = 1;
	public Vector2 cellSize;
	public GridLayoutGroup.Constraint constraint;
	public int constraintCount;
	public Vector2 spacing;
	public GridLayoutGroup.Axis startAxis;
	public GridLayoutGroup.Corner startCorner;

	/// <summary>
	/// Writes every stored field onto the given component; columns and rows default to 1 if nothing
	/// was saved first.
	/// </summary>
	public void ApplyToThisDataToThatGridLayoutData ( UiGridLayoutAuto thatGridLayoutGroup )
	{
		thatGridLayoutGroup.m_IsColumn = this.isColumn;
		thatGridLayoutGroup.m_Column = this.columns;
		thatGridLayoutGroup.m_Row = this.rows;
		thatGridLayoutGroup.cellSize = this.cellSize;
		thatGridLayoutGroup.constraint = this.constraint;
		thatGridLayoutGroup.constraintCount = this.constraintCount;
		thatGridLayoutGroup.spacing = this.spacing;
		thatGridLayoutGroup.startAxis = this.startAxis;
		thatGridLayoutGroup.startCorner = this.startCorner;
	}

	/// <summary>
	/// Overwrites all nine fields from the component, making this object a snapshot that can be
	/// applied elsewhere later.
	/// </summary>
	public void SaveThisGridLayoutData ( UiGridLayoutAuto thisGridLayoutGroupData )
	{
		this.isColumn = thisGridLayoutGroupData.m_IsColumn;
		this.columns = thisGridLayoutGroupData.m_Column;
		this.rows = thisGridLayoutGroupData.m_Row;
		this.cellSize = thisGridLayoutGroupData.cellSize;
		this.constraint = thisGridLayoutGroupData.constraint;
		this.constraintCount = thisGridLayoutGroupData.constraintCount;
		this.spacing = thisGridLayoutGroupData.spacing;
		this.startAxis = thisGridLayoutGroupData.startAxis;
		this.startCorner = thisGridLayoutGroupData.startCorner;
	}
}
