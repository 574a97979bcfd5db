/*
 * Sizes the grid's cells so that a fixed number of columns, or of rows when m_IsColumn is false,
 * fills this rect. The other count is derived from the child count. The computed cellSize is
 * written during the horizontal layout pass, after the base class has gathered the children.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode()]
[AddComponentMenu("Layout/Auto Grid Layout Group", 152)]
public class UiGridLayoutAuto : GridLayoutGroup
{
    public bool m_IsColumn;
    public int m_Column = 1;
    public int m_Row = 1;

    public override void CalculateLayoutInputHorizontal()
    {
        base.CalculateLayoutInputHorizontal();

        float columnCount = -1;
        float rowCount = -1;

        // Example: with 10 children and m_Column 3, the division is done in floats, so rowCount =
        // ceil(10 / 3) = 4.
        if (m_IsColumn)
        {
            columnCount = m_Column;
            if (columnCount <= 0)
            {
                columnCount = 1;
            }
            rowCount = Mathf.CeilToInt(transform.childCount / columnCount);
        }
        else
        {
            rowCount = m_Row;
            if (rowCount <= 0)
            {
                rowCount = 1;
            }
            columnCount = Mathf.CeilToInt(transform.childCount / rowCount);
        }
        // Example: with height 400, spacing.y 10 and padding 10 + 10, the cell height is (400 - 3
        // * 10 - 20) / 4 = 87.5.
        float cellHeight = (rectTransform.rect.height - (rowCount - 1) * spacing.y - (padding.top + padding.bottom)) / rowCount;
        float cellWidth = (rectTransform.rect.width - (columnCount - 1) * spacing.x - (padding.right + padding.left)) / columnCount;
        cellSize = new Vector2(cellWidth, cellHeight);
    }
}
