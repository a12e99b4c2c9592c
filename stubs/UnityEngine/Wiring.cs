// Stand-in for Unity's engine part "serialized scene/prefab data" (plain, nothing drawn): the wiring that fills what
// a scene or prefab asset would hold (null serialized fields, see the contract's "Wiring"), and Instantiate's cloning
// (new component instances, serialized fields copied, references inside the tree pointed at the clones).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Wiring
    {
        const int MaxDepth = 10;
        static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();

        // Serialized fields: public or [SerializeField], not [NonSerialized], not static/const/readonly; the engine core's
        // own classes (namespace UnityEngine exactly) keep their state in private fields and are skipped.
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> list;
            if (s_Fields.TryGetValue(type, out list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t.Assembly == typeof(Wiring).Assembly && t.Namespace == "UnityEngine") continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    list.Add(f);
                }
            }
            s_Fields[type] = list;
            return list;
        }

        internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t != typeof(string) && !t.IsArray && !IsList(t) && (t.Namespace == null || !t.Namespace.StartsWith("System"))
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        // ---------- wiring ----------
        internal static void Wire(List<GameObject> roots)
        {
            List<GameObject> objects = new List<GameObject>();
            foreach (GameObject r in roots) Engine.AddTree(r, objects);
            Queue<Component> todo = new Queue<Component>();
            foreach (GameObject go in objects)
                foreach (Component c in go.m_Components) todo.Enqueue(c);
            while (todo.Count > 0)
            {
                Component c = todo.Dequeue();
                foreach (FieldInfo f in SerializedFields(c.GetType()))
                {
                    if (f.GetValue(c) != null) continue;
                    // Unity leaves an object reference field that the scene or prefab did not set
                    // as null after loading; here each such null field is filled instead, and only
                    // a field the steps below leave unset stays null as in Unity.
                    Type ft = f.FieldType;
                    if (ft == typeof(GameObject) || typeof(Transform).IsAssignableFrom(ft))
                    {
                        // Every object has a (Rect)Transform, so a Transform field, like a GameObject one, gets its own child.
                        GameObject child = new GameObject(f.Name);
                        child.transform.SetParent(c.transform, false);
                        f.SetValue(c, ft == typeof(GameObject) ? (object)child : child.transform);
                    }
                    else if (typeof(Component).IsAssignableFrom(ft))
                    {
                        // Unity's and the libraries' components (Button, Text, Animator, TableView...): each field its own child;
                        // a project script: the instance already in the tree that this component does not hold yet.
                        Component found = ft.Assembly == typeof(Wiring).Assembly ? null : FindInTrees(roots, ft, c);
                        if ((object)found == null && Engine.BuildingAsset && UnityStandIn.Player.Screens.Contains(ft)) continue;
                        if ((object)found == null && !ft.IsAbstract)
                        {
                            GameObject child = new GameObject(f.Name);
                            child.transform.SetParent(c.transform, false);
                            found = child.AddComponent(ft);
                            todo.Enqueue(found);
                        }
                        if ((object)found != null) f.SetValue(c, found);
                    }
                    else
                    {
                        object value = NewValue(ft, 0);
                        if (value != null) f.SetValue(c, value);
                    }
                }
            }
        }

        static Component FindInTrees(List<GameObject> roots, Type type, Component holder)
        {
            HashSet<object> held = new HashSet<object>();
            foreach (FieldInfo f in SerializedFields(holder.GetType()))
            {
                object v = f.GetValue(holder);
                if (v is Component) held.Add(v);
            }
            held.Add(holder);
            foreach (GameObject r in roots)
            {
                List<GameObject> objects = new List<GameObject>();
                Engine.AddTree(r, objects);
                foreach (GameObject go in objects)
                    foreach (Component c in go.m_Components)
                        if (type.IsInstanceOfType(c) && !c.m_Destroyed && !held.Contains(c)) return c;
            }
            return null;
        }

        // "" for a string, an empty list or array, a new [Serializable] instance with its own fields filled the same way.
        internal static object NewValue(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (IsList(t)) return Activator.CreateInstance(t);
            if (depth < MaxDepth && IsSerializableClass(t))
            {
                object o = Activator.CreateInstance(t, true);
                FillPlain(o, depth + 1);
                return o;
            }
            return null;
        }

        static void FillPlain(object o, int depth)
        {
            foreach (FieldInfo f in SerializedFields(o.GetType()))
            {
                if (f.GetValue(o) != null || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                object value = NewValue(f.FieldType, depth);
                if (value != null) f.SetValue(o, value);
            }
        }

        // ---------- Instantiate ----------
        internal static Object Instantiate(Object original, Transform parent)
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if ((object)go == null && (object)comp != null) go = comp.m_GameObject;
            if ((object)go == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>(), 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone;
            Engine.Suspend++;
            try
            {
                clone = CloneTree(go, map);
                clone.name = go.name + "(Clone)";
                if ((object)parent != null)
                {
                    clone.transform.m_Parent = parent;
                    parent.m_Children.Add(clone.transform);
                }
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    Component from = pair.Key as Component;
                    if ((object)from == null || from is Transform) continue;
                    Component to = (Component)pair.Value;
                    to.CopyEngineState(from);
                    CopyFields(from, to, map, 0);
                }
            }
            finally { Engine.Suspend--; }
            Engine.Sync(clone);
            return (object)comp != null ? map[comp] : clone;
        }

        static GameObject CloneTree(GameObject go, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(go.name);
            clone.m_ActiveSelf = go.m_ActiveSelf;
            clone.tag = go.tag;
            clone.transform.CopyFrom(go.transform);
            map[go] = clone;
            map[go.transform] = clone.transform;
            foreach (Component c in go.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.m_GameObject = clone;
                clone.m_Components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in go.transform.m_Children)
            {
                GameObject cchild = CloneTree(child.m_GameObject, map);
                cchild.transform.m_Parent = clone.transform;
                clone.transform.m_Children.Add(cchild.transform);
            }
            return clone;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            Object uo = v as Object;
            if ((object)uo != null) { Object mapped; return map.TryGetValue(uo, out mapped) ? mapped : uo; }
            Type t = v.GetType();
            if (t.IsArray)
            {
                Array src = (Array)v;
                Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(CopyValue(src.GetValue(i), map, depth), i);
                return dst;
            }
            if (IsList(t))
            {
                IList src = (IList)v;
                IList dst = (IList)Activator.CreateInstance(t);
                foreach (object e in src) dst.Add(CopyValue(e, map, depth));
                return dst;
            }
            if (depth < MaxDepth && IsSerializableClass(t))
            {
                object o = Activator.CreateInstance(t, true);
                CopyFields(v, o, map, depth + 1);
                return o;
            }
            // A value of a type Unity does not serialize, such as a Dictionary, a class without
            // [Serializable] or anything past MaxDepth, is shared by reference between the
            // original and the clone; Unity's Instantiate does not copy such a field, so there the
            // clone keeps whatever its constructor set.
            return v;
        }
    }
}
