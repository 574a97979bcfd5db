// Stand-in for UnityEngine's Transform and RectTransform (Unity can't run here): local values are
// stored, world values derived through the parent chain; a RectTransform stores anchoredPosition
// and derives its local position and rect from its parent's rect, anchors and pivot.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 lp;
        internal Quaternion lr = Quaternion.identity;
        internal Vector3 ls = Vector3.one;
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        internal virtual Vector3 LocalPos
        {
            get { return lp; }
            set { lp = value; }
        }

        public Vector3 localPosition
        {
            get { return LocalPos; }
            set { LocalPos = value; }
        }

        public Quaternion localRotation
        {
            get { return lr; }
            set { lr = value; }
        }

        public Vector3 localScale
        {
            get { return ls; }
            set { ls = value; }
        }

        public Vector3 position
        {
            get { return parentT == null ? LocalPos : parentT.TransformPoint(LocalPos); }
            set { LocalPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? lr : parentT.rotation * lr; }
            set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return lr.eulerAngles; }
            set { lr = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a copy of the child list, so reparenting or removing children inside a
            // foreach still visits each child present at the start. Unity's enumerator reads the
            // live list by index and can skip children then.
            return children.ToArray().GetEnumerator();
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT))
            {
                return;
            }
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                ls = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Lifecycle.Refresh(gameObject);
        }

        static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public void SetAsLastSibling()
        {
            if (parentT != null)
            {
                parentT.children.Remove(this);
                parentT.children.Add(this);
            }
        }

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.parentT)
            {
                if (ReferenceEquals(t, p))
                {
                    return true;
                }
            }
            return false;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = LocalPos + lr * Vector3.Scale(ls, p);
            return parentT == null ? v : parentT.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(lr) * ((parentT == null ? p : parentT.InverseTransformPoint(p)) - LocalPos);
            return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        // Along the object's own axes, as Unity's default Space.Self.
        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        // About the object's own axes, as Unity's default Space.Self.
        public void Rotate(Vector3 eulers)
        {
            lr = lr * Quaternion.Euler(eulers);
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 0f)
            {
                rotation = Quaternion.LookRotation(direction, worldUp);
            }
        }
    }

    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// These are public fields here, not properties as in Unity, so a member write such as
        /// anchorMin.x = 0f compiles and changes the value, where Unity rejects it at compile time.
        /// </summary>
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        RectTransform()
        {
        }

        // Where the pivot sits in the parent's rect when anchoredPosition is zero.
        Vector2 ReferencePoint()
        {
            if (!(parentT is RectTransform p))
            {
                return Vector2.zero;
            }
            Rect r = p.rect;
            Vector2 a = anchorMin + Vector2.Scale(anchorMax - anchorMin, pivot);
            return new Vector2(r.x + r.width * a.x, r.y + r.height * a.y);
        }

        internal override Vector3 LocalPos
        {
            get
            {
                Vector2 r = ReferencePoint();
                return new Vector3(r.x + anchoredPosition.x, r.y + anchoredPosition.y, lp.z);
            }
            set
            {
                Vector2 r = ReferencePoint();
                anchoredPosition = new Vector2(value.x - r.x, value.y - r.y);
                lp = value;
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = parentT is RectTransform p ? p.rect.size : Vector2.zero;
                float w = size.x * (anchorMax.x - anchorMin.x) + sizeDelta.x;
                float h = size.y * (anchorMax.y - anchorMin.y) + sizeDelta.y;
                return new Rect(-pivot.x * w, -pivot.y * h, w, h);
            }
        }
    }
}
