// Stand-in for UnityEngine.UI's auto layout (Unity can't run here): RectOffset, LayoutElement and the
// horizontal, vertical and grid layout groups. Host.StepLayout (HostUi.cs) runs the pass every
// frame: CalculateLayoutInput* measure bottom-up, SetLayout* then place each group's active children
// top-down, anchoring them to the group's upper-left corner and setting their anchoredPosition and
// sizeDelta. A child's min/preferred/flexible size comes from its LayoutElement (values >= 0), else
// from a layout group on it; a child with neither keeps its current size. Children align upper-left.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;

        public int horizontal
        {
            get { return left + right; }
        }

        public int vertical
        {
            get { return top + bottom; }
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : MonoBehaviour
    {
        // -1 leaves a size unset, as in Unity.
        public float minWidth = -1f;
        public float minHeight = -1f;
        public float preferredWidth = -1f;
        public float preferredHeight = -1f;
        public float flexibleWidth = -1f;
        public float flexibleHeight = -1f;

        // The sizes are set directly, so a plain element has nothing to work out; subclasses
        // (UiLayoutElementExtended) compute theirs here.
        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : MonoBehaviour
    {
        public RectOffset padding = new RectOffset();
        protected List<RectTransform> rectChildren = new List<RectTransform>();
        // What this group asks of its parent's layout, per axis (0 = x, 1 = y).
        internal float[] totalMin = new float[2], totalPreferred = new float[2], totalFlexible = new float[2];

        protected RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        // Collects the children to lay out (active, with a RectTransform), then measures.
        public virtual void CalculateLayoutInputHorizontal()
        {
            rectChildren.Clear();
            for (int i = 0; i < transform.childCount; i++)
            {
                RectTransform c = transform.GetChild(i) as RectTransform;
                // Unlike Unity, no child is left out through ignoreLayout, which this
                // LayoutElement lacks; every active RectTransform child is laid out.
                if (c != null && c.gameObject.activeInHierarchy)
                {
                    rectChildren.Add(c);
                }
            }
        }

        public abstract void CalculateLayoutInputVertical();
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();

        // Puts a child at pos from the group's left (axis 0) or top (axis 1) edge with the given size.
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
        {
            if (axis == 0)
            {
                rect.anchorMin = new Vector2(0f, rect.anchorMin.y);
                rect.anchorMax = new Vector2(0f, rect.anchorMax.y);
                rect.sizeDelta = new Vector2(size, rect.sizeDelta.y);
                rect.anchoredPosition = new Vector2(pos + size * rect.pivot.x, rect.anchoredPosition.y);
            }
            else
            {
                rect.anchorMin = new Vector2(rect.anchorMin.x, 1f);
                rect.anchorMax = new Vector2(rect.anchorMax.x, 1f);
                rect.sizeDelta = new Vector2(rect.sizeDelta.x, size);
                rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, -pos - size * (1f - rect.pivot.y));
            }
        }

        protected void SetTotals(int axis, float min, float preferred, float flexible)
        {
            totalMin[axis] = min;
            totalPreferred[axis] = Mathf.Max(min, preferred);
            totalFlexible[axis] = flexible;
        }

        protected float Size(int axis)
        {
            Rect r = rectTransform.rect;
            return axis == 0 ? r.width - padding.horizontal : r.height - padding.vertical;
        }

        internal static void ChildSizes(RectTransform child, int axis, out float min, out float preferred, out float flexible)
        {
            min = -1f;
            preferred = -1f;
            flexible = 0f;
            // Only a LayoutGroup and a LayoutElement give sizes here; in Unity other layout
            // components on the child, such as Image or TextMeshProUGUI, report sizes too, with
            // layoutPriority choosing among them.
            LayoutGroup g = child.GetComponent<LayoutGroup>();
            if (g && g.enabled)
            {
                min = g.totalMin[axis];
                preferred = g.totalPreferred[axis];
                flexible = g.totalFlexible[axis];
            }
            LayoutElement e = child.GetComponent<LayoutElement>();
            if (e && e.enabled)
            {
                float m = axis == 0 ? e.minWidth : e.minHeight;
                float p = axis == 0 ? e.preferredWidth : e.preferredHeight;
                float f = axis == 0 ? e.flexibleWidth : e.flexibleHeight;
                min = m >= 0f ? m : min;
                preferred = p >= 0f ? p : preferred;
                flexible = f >= 0f ? f : flexible;
            }
            if (min < 0f && preferred < 0f)
            {
                Rect r = child.rect;
                min = preferred = axis == 0 ? r.width : r.height;
            }
            min = Mathf.Max(min, 0f);
            preferred = Mathf.Max(preferred, min);
            flexible = Mathf.Max(flexible, 0f);
        }
    }

    /// <summary>
    /// Unity's childControl and childForceExpand settings are absent: this group always sets each
    /// child's size and shares extra room only by flexible weight, as Unity does with control on
    /// and expansion off.
    /// </summary>
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing;

        // Along the group's direction sizes add up with spacing; across it the largest counts.
        protected void CalcAlongAxis(int axis, bool isVertical)
        {
            bool along = (axis == 1) == isVertical;
            float min = 0f, preferred = 0f, flexible = 0f;
            for (int i = 0; i < rectChildren.Count; i++)
            {
                ChildSizes(rectChildren[i], axis, out float m, out float p, out float f);
                if (along)
                {
                    float gap = i > 0 ? spacing : 0f;
                    min += m + gap;
                    preferred += p + gap;
                    flexible += f;
                }
                else
                {
                    min = Mathf.Max(min, m);
                    preferred = Mathf.Max(preferred, p);
                    flexible = Mathf.Max(flexible, f);
                }
            }
            float pad = axis == 0 ? padding.horizontal : padding.vertical;
            SetTotals(axis, min + pad, preferred + pad, flexible);
        }

        // Along: preferred sizes, squeezed toward the minimums when short of room, extra room shared
        // by flexible weight. Across: preferred within the room, all of it when flexible.
        protected void SetChildrenAlongAxis(int axis, bool isVertical)
        {
            bool along = (axis == 1) == isVertical;
            float room = Size(axis);
            float pos = axis == 0 ? padding.left : padding.top;
            float pad = axis == 0 ? padding.horizontal : padding.vertical;
            float sumMin = totalMin[axis] - pad, sumPreferred = totalPreferred[axis] - pad;
            float squeeze = room < sumPreferred && sumPreferred > sumMin ? Mathf.Clamp01((room - sumMin) / (sumPreferred - sumMin)) : 1f;
            float extra = room > sumPreferred && totalFlexible[axis] > 0f ? (room - sumPreferred) / totalFlexible[axis] : 0f;
            foreach (RectTransform c in rectChildren)
            {
                ChildSizes(c, axis, out float m, out float p, out float f);
                if (!along)
                {
                    SetChildAlongAxis(c, axis, pos, f > 0f ? Mathf.Max(m, room) : Mathf.Max(m, Mathf.Min(p, room)));
                    continue;
                }
                float size = Mathf.Lerp(m, p, squeeze) + f * extra;
                SetChildAlongAxis(c, axis, pos, size);
                pos += size + spacing;
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            CalcAlongAxis(0, false);
        }

        public override void CalculateLayoutInputVertical()
        {
            CalcAlongAxis(1, false);
        }

        public override void SetLayoutHorizontal()
        {
            SetChildrenAlongAxis(0, false);
        }

        public override void SetLayoutVertical()
        {
            SetChildrenAlongAxis(1, false);
        }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            CalcAlongAxis(0, true);
        }

        public override void CalculateLayoutInputVertical()
        {
            CalcAlongAxis(1, true);
        }

        public override void SetLayoutHorizontal()
        {
            SetChildrenAlongAxis(0, true);
        }

        public override void SetLayoutVertical()
        {
            SetChildrenAlongAxis(1, true);
        }
    }

    // Every child gets cellSize; cells fill from startCorner along startAxis, wrapping after
    // constraintCount columns/rows, or after as many as fit (Flexible).
    public class GridLayoutGroup : LayoutGroup
    {
        /// <summary>
        /// Unity's UpperRight (1) and LowerLeft (2) have no names here, though Place handles those
        /// ints: an odd value mirrors columns, 2 or more mirrors rows.
        /// </summary>
        public enum Corner
        {
            UpperLeft = 0,
            LowerRight = 3,
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1,
        }

        public enum Constraint
        {
            Flexible = 0,
            FixedColumnCount = 1,
            FixedRowCount = 2,
        }

        public Corner startCorner = Corner.UpperLeft;
        public Axis startAxis = Axis.Horizontal;
        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing = Vector2.zero;
        public Constraint constraint = Constraint.Flexible;
        int count = 2;

        // At least 1, as in Unity.
        public int constraintCount
        {
            get { return count; }
            set { count = Mathf.Max(1, value); }
        }

        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            Measure(0);
        }

        public override void CalculateLayoutInputVertical()
        {
            Measure(1);
        }

        public override void SetLayoutHorizontal()
        {
            Place(0);
        }

        public override void SetLayoutVertical()
        {
            Place(1);
        }

        void Measure(int axis)
        {
            Cells(out int columns, out int rows, out int perLine);
            // Unlike Unity, min and preferred are both the span of the columns or rows in use now;
            // for width under Flexible, Unity asks one column at least and about the square root
            // of the child count by preference, and it counts a fixed column count in full even
            // with fewer children.
            float size = axis == 0 ? Span(columns, cellSize.x, spacing.x) + padding.horizontal : Span(rows, cellSize.y, spacing.y) + padding.vertical;
            SetTotals(axis, size, size, 0f);
        }

        void Place(int axis)
        {
            Cells(out int columns, out int rows, out int perLine);
            for (int i = 0; i < rectChildren.Count; i++)
            {
                int x = startAxis == Axis.Horizontal ? i % perLine : i / perLine;
                int y = startAxis == Axis.Horizontal ? i / perLine : i % perLine;
                if ((int)startCorner % 2 == 1)
                {
                    x = columns - 1 - x;
                }
                if ((int)startCorner >= 2)
                {
                    y = rows - 1 - y;
                }
                if (axis == 0)
                {
                    SetChildAlongAxis(rectChildren[i], 0, padding.left + (cellSize.x + spacing.x) * x, cellSize.x);
                }
                else
                {
                    SetChildAlongAxis(rectChildren[i], 1, padding.top + (cellSize.y + spacing.y) * y, cellSize.y);
                }
            }
        }

        // Columns and rows in use, and how many cells go along startAxis before wrapping.
        void Cells(out int columns, out int rows, out int perLine)
        {
            int n = rectChildren.Count;
            bool byRow = startAxis == Axis.Horizontal;
            if (constraint == Constraint.FixedColumnCount)
            {
                perLine = byRow ? count : Lines(n, count);
            }
            else if (constraint == Constraint.FixedRowCount)
            {
                perLine = byRow ? Lines(n, count) : count;
            }
            else
            {
                perLine = byRow ? Fit(Size(0), cellSize.x, spacing.x) : Fit(Size(1), cellSize.y, spacing.y);
            }
            perLine = Mathf.Max(1, perLine);
            int along = Mathf.Min(perLine, n), across = Lines(n, perLine);
            columns = byRow ? along : across;
            rows = byRow ? across : along;
        }

        static int Lines(int n, int perLine)
        {
            return (n + perLine - 1) / perLine;
        }

        static int Fit(float room, float cell, float gap)
        {
            return cell + gap > 0f ? (int)Mathf.Min(int.MaxValue / 2, Mathf.Floor((room + gap + 0.001f) / (cell + gap))) : int.MaxValue / 2;
        }

        static float Span(int cells, float cell, float gap)
        {
            return cells > 0 ? cells * cell + (cells - 1) * gap : 0f;
        }
    }
}
