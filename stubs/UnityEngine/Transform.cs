// Stand-in for Unity's engine part Transform/RectTransform (plain, nothing drawn): parent and child order, and positions,
// scales, rotations, anchors and sizes kept as plain values (world position = parent's + local; nothing is laid out).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        Vector3 m_LocalPosition;
        Vector3 m_LocalScale = Vector3.one;
        Quaternion m_LocalRotation = Quaternion.identity;

        internal Transform() { }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { Transform t = this; while ((object)t.m_Parent != null) t = t.m_Parent; return t; }
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if ((object)parent == (object)m_Parent) return;
            for (Transform t = parent; (object)t != null; t = t.m_Parent)
                if ((object)t == this) return; // no cycles
            Vector3 world = position;
            SceneData oldScene = Engine.SceneOf(m_GameObject);
            if ((object)m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = parent;
            if ((object)parent != null) parent.m_Children.Add(this);
            else m_GameObject.m_Scene = oldScene;
            // Only the world position is kept, while Unity, when worldPositionStays is true, also
            // keeps the world rotation and scale.
            if (worldPositionStays) position = world;
            Engine.Sync(m_GameObject);
        }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index) { return m_Children[index]; }

        public Transform Find(string n)
        {
            string[] parts = n.Split('/');
            Transform t = this;
            foreach (string part in parts)
            {
                Transform next = null;
                foreach (Transform c in t.m_Children)
                    if (c.m_GameObject.name == part) { next = c; break; }
                if ((object)next == null) return null;
                t = next;
            }
            return t;
        }

        public void DetachChildren()
        {
            foreach (Transform c in m_Children.ToArray()) c.SetParent(null, true);
        }

        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place here, while Unity reorders it among the scene's root
            // objects.
            if ((object)m_Parent == null) return;
            List<Transform> list = m_Parent.m_Children;
            list.Remove(this);
            if (index < 0) index = 0;
            if (index > list.Count) index = list.Count;
            list.Insert(index, this);
        }

        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

        public Vector3 position
        {
            // The parent's rotation and scale are not applied, while Unity applies both. For
            // example, a parent at (10,0,0) with scale 2 and a local (1,0,0) gives (11,0,0) here,
            // where Unity gives (12,0,0).
            get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = (object)m_Parent == null ? value : value - m_Parent.position; }
        }

        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Quaternion rotation
        {
            get { return (object)m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = (object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        internal virtual void CopyFrom(Transform from)
        {
            m_LocalPosition = from.m_LocalPosition;
            m_LocalScale = from.m_LocalScale;
            m_LocalRotation = from.m_LocalRotation;
        }
    }

    public sealed class RectTransform : Transform
    {
        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        Vector2 m_SizeDelta = new Vector2(100f, 100f);
        Vector2 m_AnchoredPosition;

        internal RectTransform() { }

        public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
        public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

        public Vector2 offsetMin
        {
            get { return m_AnchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMin;
                m_SizeDelta -= offset;
                m_AnchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMax;
                m_SizeDelta += offset;
                m_AnchoredPosition += Vector2.Scale(offset, m_Pivot);
            }
        }

        // The size: sizeDelta plus the anchors' share of the parent's size (a parentless object with a Canvas: the screen).
        public Rect rect
        {
            get
            {
                Vector2 parentSize;
                RectTransform p = m_Parent as RectTransform;
                if ((object)p != null) { Rect pr = p.rect; parentSize = new Vector2(pr.width, pr.height); }
                else if ((object)m_GameObject != null && (object)m_GameObject.GetComponent<Canvas>() != null)
                    return new Rect(-m_Pivot.x * Screen.width, -m_Pivot.y * Screen.height, Screen.width, Screen.height);
                else parentSize = new Vector2(Screen.width, Screen.height);
                float w = m_SizeDelta.x + (m_AnchorMax.x - m_AnchorMin.x) * parentSize.x;
                float h = m_SizeDelta.y + (m_AnchorMax.y - m_AnchorMin.y) * parentSize.y;
                return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
            }
        }

        internal override void CopyFrom(Transform from)
        {
            base.CopyFrom(from);
            RectTransform r = from as RectTransform;
            if ((object)r == null) return;
            m_AnchorMin = r.m_AnchorMin; m_AnchorMax = r.m_AnchorMax; m_Pivot = r.m_Pivot;
            m_SizeDelta = r.m_SizeDelta; m_AnchoredPosition = r.m_AnchoredPosition;
        }
    }

    public static class RectTransformUtility
    {
        // Nothing is projected: the screen point is taken as the world point (z of the rectangle kept).
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // This always reports success, while Unity returns false when the camera's ray misses
            // the rectangle's plane.
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, (object)rect == null ? 0f : rect.position.z);
            return true;
        }
    }
}
