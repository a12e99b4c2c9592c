// Stand-in for the Unity player itself (plain, nothing drawn): the host-facing API of the engine stand-in: settings,
// the log, the asset tables (scenes, prefabs, clip events), input, and running frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandIn
{
    public struct ClipEvent
    {
        public float Time;
        public string Method;
        public ClipEvent(float time, string method) { Time = time; Method = method; }
    }

    public static class Player
    {
        // settings (the host sets them before starting)
        public static RuntimePlatform Platform = RuntimePlatform.Android;
        public static string AbsoluteURL = "";
        public static string Version = "1.0";
        public static string PersistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-standin-" + Guid.NewGuid().ToString("N"));
        public static string WebDataFolder;
        public static bool InternetReachable = true;
        public static bool LocationEnabled;
        public static float Latitude, Longitude;

        // log
        public static event Action<string, string> Logged;

        public static void Log(string kind, string text)
        {
            Action<string, string> h = Logged;
            if (h != null) h(kind, text);
        }

        public static bool QuitRequested;

        // assets
        static readonly Dictionary<string, ClipEvent[]> s_Clips = new Dictionary<string, ClipEvent[]>();

        public static void RegisterScene(string name, Action build) { Scenes.Builders[name] = build; }

        public static void RegisterPrefab(string path, Func<GameObject> build) { Resources.Builders[path] = build; }

        // Screens (scene roots, the table): a prefab's field of such a type, with none in the prefab, refers out of the
        // asset, which Unity leaves empty (the code sets it after Instantiate); the wiring leaves it empty too.
        internal static readonly HashSet<Type> Screens = new HashSet<Type>();

        public static void RegisterScreens(params Type[] types) { Screens.UnionWith(types); }

        public static void RegisterClip(string state, params ClipEvent[] events) { s_Clips[state] = events ?? new ClipEvent[0]; }

        internal static ClipEvent[] ClipEventsOf(string state)
        {
            ClipEvent[] events;
            return state != null && s_Clips.TryGetValue(state, out events) ? events : new ClipEvent[0];
        }

        // input
        public static void PressKey(KeyCode key) { Input.Press(key); }

        public static GameObject PointerOver;

        // running
        public static event Action Tick;

        internal static void RaiseTick()
        {
            Action t = Tick;
            if (t != null) Engine.Guard(t, "Tick");
        }

        public static void Frame() { Engine.Frame(); }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Engine.FrameStep - 1e-4);
            for (int i = 0; i < frames; i++) Engine.Frame();
        }

        public static void Reset()
        {
            Engine.ResetAll();
            QuitRequested = false;
            PointerOver = null;
        }

        public static IEnumerable<GameObject> Roots()
        {
            List<GameObject> list = new List<GameObject>();
            if (Scenes.Active != null) list.AddRange(Engine.RootsOf(Scenes.Active));
            foreach (SceneData s in Scenes.Loaded)
                if (s != Scenes.Active) list.AddRange(Engine.RootsOf(s));
            list.AddRange(Engine.RootsOf(Scenes.DontDestroy));
            return list;
        }
    }
}
