// Stand-in for Unity's engine part Object (plain, nothing drawn): names, instance ids, Destroy at the end of the frame,
// the "fake null" of destroyed objects, Instantiate (clones trees, see Wiring.cs), DontDestroyOnLoad, FindObjectsOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        readonly int m_InstanceId = ++s_NextId;
        string m_Name = "";
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value ?? ""; }
        }

        public int GetInstanceID() { return m_InstanceId; }

        // Alive as Unity's native object: not destroyed, and a component must sit on a GameObject (a `new` MonoBehaviour is "null").
        internal virtual bool IsAlive { get { return !m_Destroyed; } }

        static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = (object)lhs == null;
            bool rhsNull = (object)rhs == null;
            if (lhsNull && rhsNull) return true;
            if (rhsNull) return !lhs.IsAlive;
            if (lhsNull) return !rhs.IsAlive;
            return ReferenceEquals(lhs, rhs);
        }

        public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
        public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }
        public static implicit operator bool(Object exists) { return !CompareBaseObjects(exists, null); }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return CompareBaseObjects(this, other as Object);
        }

        public override int GetHashCode() { return m_InstanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            // Unity logs this as a warning; here it goes to the host log at the debug level, and
            // the object stays in its scene.
            if ((object)obj == null || obj.m_Destroyed) return;
            Engine.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if ((object)target == null) return;
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component) go = ((Component)target).gameObject;
            if ((object)go == null) return;
            if ((object)go.transform.parent != null)
            {
                UnityStandIn.Player.Log("debug", "DontDestroyOnLoad only works for root GameObjects or components on root GameObjects: " + go.name);
                return;
            }
            go.m_Scene = Scenes.DontDestroy;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Wiring.Instantiate(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Wiring.Instantiate(original, parent); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            // Only GameObjects and their components are searched, while Unity also returns other
            // loaded objects of the requested type, such as textures or ScriptableObjects.
            foreach (GameObject go in Engine.LiveObjectsInOrder())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T) found.Add((T)(Object)go);
                foreach (Component c in go.m_Components)
                    if (c is T && !c.m_Destroyed) found.Add((T)(Object)c);
            }
            return found.ToArray();
        }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        /// <summary>
        /// The header text is dropped here, while Unity's HeaderAttribute keeps it in its public
        /// header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }
}
