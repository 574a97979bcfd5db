/*
 * Lets a layout element's preferred width or height follow another RectTransform's current size
 * plus a padding. Each axis is chosen independently through its enum value. The base pass runs
 * first, and then the matching case overrides the preferred value. When the target is missing, an
 * error is logged and the previous preferred value is kept.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode()]
public class UiLayoutElementExtended : LayoutElement
{
    public enum LayoutElementExtendedTypes
    {
        none,
        targetRectTransformPreferredWidth,
        targetRectTransformPreferredHeight
    }

    public bool enableMinWidth;
    public bool enableMinHeight;

    public bool enablePreferredWidth;
    public bool enablePreferredHeight;

    public bool enableFlexibleWidth;
    public bool enableFlexibleHeight;
    /// <summary>
    /// The horizontal pass acts only on targetRectTransformPreferredWidth, and the vertical pass
    /// only on targetRectTransformPreferredHeight. Any other value leaves that axis to the base
    /// LayoutElement.
    /// </summary>
    public LayoutElementExtendedTypes LayoutElementExtendedTypesHorizontal;
    public LayoutElementExtendedTypes LayoutElementExtendedTypesVertical;
    public RectTransform targetScreenPreferredWidth;
    public RectTransform targetScreenPreferredHeight;
    /// <summary>
    /// These paddings are added to the target's size and may be negative to shrink the result.
    /// </summary>
    public int targetScreenPreferredWidthPadding;
    public int targetScreenPreferredHeightPadding;
    public int maxWidth = 90;
    public int maxHeight = 90;

    public override void CalculateLayoutInputHorizontal()
    {
        base.CalculateLayoutInputHorizontal();

        switch (LayoutElementExtendedTypesHorizontal)
        {
            case LayoutElementExtendedTypes.targetRectTransformPreferredWidth:
                if (!targetScreenPreferredWidth)
                {
                    Debug.LogError(string.Format("{0} needs a targetRectTransform for this to work!", gameObject.name), gameObject);
                    // Returning here leaves preferredWidth at whatever value it held before.
                    return;
                }

                // Example: a target that is 300 wide with padding 20 gives a preferredWidth of
                // 320.
                preferredWidth = targetScreenPreferredWidth.rect.width + targetScreenPreferredWidthPadding;
                break;
        }
    }

    public override void CalculateLayoutInputVertical()
    {
        base.CalculateLayoutInputVertical();

        switch (LayoutElementExtendedTypesVertical)
        {
            case LayoutElementExtendedTypes.targetRectTransformPreferredHeight:
                if (!targetScreenPreferredHeight)
                {
                    Debug.LogError(string.Format("{0} needs a targetRectTransform for this to work!", gameObject.name), gameObject);
                    return;
                }

                // The size is taken from the target's rect as it stands at the time of this pass.
                preferredHeight = targetScreenPreferredHeight.rect.height + targetScreenPreferredHeightPadding;
                break;
        }
    }
}
