// Small helpers for the tables: objects with components, labelled buttons and toggles, templates that start hidden.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    internal static class B
    {
        /// A new GameObject with these components.
        public static GameObject Go(string name, params Type[] comps)
        {
            var go = new GameObject(name);
            foreach (var t in comps) go.AddComponent(t);
            return go;
        }

        /// A new child of parent with these components.
        public static GameObject Kid(GameObject parent, string name, params Type[] comps)
        {
            var go = Go(name, comps);
            go.transform.SetParent(parent.transform);
            return go;
        }

        /// A new child of parent holding T (and the extra components); returns the T.
        public static T Add<T>(GameObject parent, string name, params Type[] extra) where T : Component
        {
            var go = Kid(parent, name, extra);
            return go.AddComponent<T>();
        }

        /// A child "Text" with a Text (what GetComponentInChildren<Text>() of a button or toggle reads).
        public static Text Label(GameObject parent, string text = "")
        {
            var t = Add<Text>(parent, "Text");
            t.text = text;
            return t;
        }

        /// A Button with its Image, and a child Text when a label is given.
        public static Button Btn(GameObject parent, string name, string label = null)
        {
            var b = Add<Button>(parent, name, typeof(Image));
            if (label != null) Label(b.gameObject, label);
            return b;
        }

        /// A Toggle with a child Text, in a group when one is given.
        public static Toggle Tgl(GameObject parent, string name, string label, bool on = false, ToggleGroup group = null)
        {
            var t = Add<Toggle>(parent, name, typeof(Image));
            Label(t.gameObject, label);
            t.isOn = on;
            if (group != null) t.group = group;
            return t;
        }

        /// A UI object: with a RectTransform (code reads it on panels and cells).
        public static GameObject Ui(GameObject go)
        {
            if (go.GetComponent<RectTransform>() == null) go.AddComponent<RectTransform>();
            return go;
        }

        public static GameObject Off(GameObject go) { go.SetActive(false); return go; }
        public static T Off<T>(T c) where T : Component { c.gameObject.SetActive(false); return c; }

        /// A placeholder sprite (missing art) named after its path.
        public static Sprite Sprite(string path) => Resources.Load<Sprite>(path);

        /// The project type of that name (the desktop lobby's classes, which the build may leave out).
        public static Type T(string name) =>
            typeof(KpServerManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == name)
            ?? throw new InvalidOperationException("no type " + name);

        /// For each null field of type TF on c: a new child of under named after the field, made by make.
        public static void Each<TF>(Component c, GameObject under, Func<GameObject, string, TF> make) where TF : class
        {
            foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                         .Where(f => f.FieldType == typeof(TF) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))))
                if (f.GetValue(c) == null) f.SetValue(c, make(under, f.Name));
        }
    }
}
