/*
 * Derives the grid's cell size from a reference rect. The rect's width, or its height, is split
 * across the columns, and the other dimension is that size divided by divRatio. This runs after
 * both the horizontal and the vertical base passes.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode()]
[AddComponentMenu("Layout/Grid Layout Cell Size Adapter Group", 153)]
public class UiGridLayoutCellSizeAdapter : GridLayoutGroup
{
    public RectTransform scaleTo;
    public int columns = 4;
    public float divRatio = (5f / 3f);
    public bool widthBased = true;

    public override void CalculateLayoutInputHorizontal()
    {
        base.CalculateLayoutInputHorizontal();
        AdaptCellSize();
    }

    public override void CalculateLayoutInputVertical()
    {
        base.CalculateLayoutInputVertical();
        AdaptCellSize();
    }

    void AdaptCellSize()
    {
        // The grid's constraintCount is overwritten with columns on every pass.
        constraintCount = columns;

        if (!scaleTo)
        {
            // The own RectTransform is stored in the field, so this lookup happens only once.
            scaleTo = GetComponent<RectTransform>();
        }

        if (widthBased)
        {
            // Example: width 400, 4 columns, spacing (10, 10) and ratio 5/3 give size 100 - 10 =
            // 90 and height 90 * 3 / 5 - 10 = 44.
            float size = scaleTo.rect.width / constraintCount;
            size -= spacing.x;
            cellSize = new Vector2(size, size / divRatio - spacing.y);
        }
        else
        {
            // The height-based branch subtracts no spacing from either dimension.
            float size = scaleTo.rect.height / constraintCount;
            cellSize = new Vector2(size, size / divRatio);
        }
    }
}
