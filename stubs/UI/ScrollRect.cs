// Stand-in for UnityEngine.UI's ScrollRect (Unity can't run here): the content moves within the
// ScrollRect's own rect (the view); the normalized positions are where the view sits over the
// content (0 = left/bottom, 1 = right/top). In LateUpdate a change of the content's position or size
// fires onValueChanged and moves the scrollbars, whose own changes move the content back. Dragging,
// coasting and the elastic pull are not simulated; movementType, elasticity, decelerationRate and
// scrollSensitivity are held.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : MonoBehaviour
    {
        /// <summary>
        /// Unity's MovementType also has Unrestricted (0), which lets the content move without
        /// limits; this stub offers only Elastic and Clamped.
        /// </summary>
        public enum MovementType
        {
            Elastic = 1,
            Clamped,
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
        public MovementType movementType = MovementType.Elastic;
        public float elasticity = 0.1f;
        public float decelerationRate = 0.135f;
        public float scrollSensitivity = 1f;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        Scrollbar hBar, vBar;
        [NonSerialized] bool syncing, seen;
        Vector2 lastPos, lastContentSize, lastViewSize;

        public Scrollbar horizontalScrollbar
        {
            get { return hBar; }
            set { Rewire(ref hBar, value, SetHorizontalNormalizedPosition); }
        }

        public Scrollbar verticalScrollbar
        {
            get { return vBar; }
            set { Rewire(ref vBar, value, SetVerticalNormalizedPosition); }
        }

        public float verticalNormalizedPosition
        {
            get { return GetNormalized(1); }
            set { SetNormalized(1, value); }
        }

        /// <summary>
        /// This is read-only in this stub, and there is no horizontalNormalizedPosition. In Unity
        /// both properties have setters, so the horizontal axis can only be moved here through the
        /// horizontal scrollbar.
        /// </summary>
        public Vector2 normalizedPosition
        {
            get { return new Vector2(GetNormalized(0), GetNormalized(1)); }
        }

        // Nothing coasts here, so there is no movement to stop.
        public void StopMovement()
        {
        }

        void SetHorizontalNormalizedPosition(float value)
        {
            if (!syncing)
            {
                SetNormalized(0, value);
            }
        }

        void SetVerticalNormalizedPosition(float value)
        {
            if (!syncing)
            {
                SetNormalized(1, value);
            }
        }

        void Rewire(ref Scrollbar bar, Scrollbar value, UnityAction<float> call)
        {
            if (bar)
            {
                bar.onValueChanged.RemoveListener(call);
            }
            bar = value;
            if (bar && isActiveAndEnabled)
            {
                bar.onValueChanged.AddListener(call);
            }
        }

        void OnEnable()
        {
            if (hBar)
            {
                hBar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
            }
            if (vBar)
            {
                vBar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
            }
        }

        void OnDisable()
        {
            if (hBar)
            {
                hBar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
            }
            if (vBar)
            {
                vBar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
            }
        }

        void LateUpdate()
        {
            if (!content)
            {
                return;
            }
            Vector2 pos = content.anchoredPosition, size = content.rect.size, view = View.rect.size;
            if (seen && (pos != lastPos || size != lastContentSize || view != lastViewSize))
            {
                syncing = true;
                if (hBar)
                {
                    hBar.value = GetNormalized(0);
                }
                if (vBar)
                {
                    vBar.value = GetNormalized(1);
                }
                syncing = false;
                onValueChanged.Invoke(normalizedPosition);
            }
            seen = true;
            lastPos = pos;
            lastContentSize = size;
            lastViewSize = view;
        }

        RectTransform View
        {
            get { return transform as RectTransform; }
        }

        // The content's lower-left corner in the view's space, through any parents in between.
        Vector2 ContentMin()
        {
            // Unity measures the content through the full transform matrices. This stub adds local
            // positions only, so any scale or rotation on the content or on the parents in between
            // is ignored.
            Vector2 p = (Vector2)content.localPosition + content.rect.position;
            for (Transform t = content.parent; t != null && t != transform; t = t.parent)
            {
                p += (Vector2)t.localPosition;
            }
            return p;
        }

        float GetNormalized(int axis)
        {
            if (!content)
            {
                return 0f;
            }
            Rect view = View.rect;
            Vector2 min = ContentMin(), size = content.rect.size;
            float viewMin = axis == 0 ? view.x : view.y, viewSize = axis == 0 ? view.width : view.height;
            float contentMin = axis == 0 ? min.x : min.y, contentSize = axis == 0 ? size.x : size.y;
            if (contentSize <= viewSize)
            {
                return viewMin > contentMin ? 1f : 0f;
            }
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        // Moves the content so the view sits at value along the axis.
        void SetNormalized(int axis, float value)
        {
            if (!content)
            {
                return;
            }
            Rect view = View.rect;
            Vector2 min = ContentMin(), size = content.rect.size;
            float viewMin = axis == 0 ? view.x : view.y, viewSize = axis == 0 ? view.width : view.height;
            float contentMin = axis == 0 ? min.x : min.y, contentSize = axis == 0 ? size.x : size.y;
            float shift = viewMin - value * (contentSize - viewSize) - contentMin;
            if (Mathf.Abs(shift) > 0.01f)
            {
                content.anchoredPosition += axis == 0 ? new Vector2(shift, 0f) : new Vector2(0f, shift);
            }
        }
    }
}
