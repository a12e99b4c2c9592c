// Stand-in for Unity's engine part GameObject (plain, nothing drawn): components, hierarchy (through its RectTransform),
// SetActive/activeSelf/activeInHierarchy, tag, AddComponent, GetComponent(s)(InChildren/InParent), Find, FindGameObjectsWithTag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The constructor registers the object with Engine, SetActive and AddComponent call
    /// Engine.Sync, and Find and FindGameObjectsWithTag search only the objects Engine reports as
    /// live.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;          // prefab asset (root only): not in a scene, no life cycle
        internal SceneData m_Scene;       // for roots: the scene holding it
        readonly RectTransform m_Transform;
        string m_Tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Engine.Register(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }

        public string tag
        {
            get { return m_Tag; }
            set { m_Tag = value ?? "Untagged"; }
        }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Engine.Sync(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return m_Transform;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            Engine.Sync(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
                if (c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list, true);
            return list.Count > 0 ? list[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list, false);
            return list.ToArray();
        }

        static bool Collect<T>(GameObject go, bool includeInactive, List<T> list, bool firstOnly)
        {
            if (includeInactive || go.activeInHierarchy)
            {
                foreach (Component c in go.m_Components)
                    if (c is T) { list.Add((T)(object)c); if (firstOnly) return true; }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (Collect(child.m_GameObject, includeInactive, list, firstOnly) && firstOnly) return true;
            return false;
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                GameObject go = t.m_GameObject;
                if (!includeInactive && !go.activeInHierarchy) continue;
                T found = go.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        // Finds an active GameObject by name, or by a '/'-separated path from a root.
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                string[] parts = name.Trim('/').Split('/');
                foreach (GameObject root in Engine.LiveRoots())
                {
                    if (root.name != parts[0] || !root.activeInHierarchy) continue;
                    Transform t = root.transform;
                    for (int i = 1; i < parts.Length && (object)t != null; i++) t = t.Find(parts[i]);
                    if ((object)t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in Engine.LiveObjectsInOrder())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// No tag is checked against a list of defined tags, so an unknown tag gives an empty
        /// array, where Unity throws a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Engine.LiveObjectsInOrder())
                if (go.m_Tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
    }
}
