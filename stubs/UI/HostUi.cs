// Stand-in for Unity's UI layout rebuild (Unity can't run here): the host's layout pass, once a
// frame after LateUpdate. As Unity does it: widths first, then heights; for each, every active,
// enabled layout element and group measures (deepest first), then the groups place their children
// (outermost first). A pass that throws is logged and the rest goes on.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Host
    {
        static partial void StepLayout()
        {
            List<LayoutGroup> groups = new List<LayoutGroup>(Object.FindObjectsOfType<LayoutGroup>());
            LayoutElement[] elements = Object.FindObjectsOfType<LayoutElement>();
            groups.Sort((a, b) => Depth(b.transform) - Depth(a.transform));
            foreach (LayoutElement e in elements)
            {
                Guard(e.CalculateLayoutInputHorizontal);
            }
            foreach (LayoutGroup g in groups)
            {
                Guard(g.CalculateLayoutInputHorizontal);
            }
            for (int i = groups.Count - 1; i >= 0; i--)
            {
                Guard(groups[i].SetLayoutHorizontal);
            }
            foreach (LayoutElement e in elements)
            {
                Guard(e.CalculateLayoutInputVertical);
            }
            foreach (LayoutGroup g in groups)
            {
                Guard(g.CalculateLayoutInputVertical);
            }
            for (int i = groups.Count - 1; i >= 0; i--)
            {
                Guard(groups[i].SetLayoutVertical);
            }
        }

        static int Depth(Transform t)
        {
            int d = 0;
            for (Transform p = t.parent; p != null; p = p.parent)
            {
                d++;
            }
            return d;
        }

        static void Guard(Action step)
        {
            try
            {
                step();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
