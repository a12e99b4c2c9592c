// Stand-in for Unity's engine part SceneManagement (plain, nothing drawn): scenes are built by the builders the host
// registered (UnityStandIn.Player.RegisterScene), wired, then activated; Single loads destroy the previous scenes' roots
// except DontDestroyOnLoad objects. Sync loads complete at once between frames, else at the start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        static int s_NextHandle;
        internal readonly string Name;
        internal readonly int Handle = ++s_NextHandle;
        internal bool Loaded = true;
        internal SceneData(string name) { Name = name; }
    }

    internal static class Scenes
    {
        internal static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        internal static readonly List<SceneData> Loaded = new List<SceneData>();
        internal static SceneData Active;
        internal static SceneData DontDestroy = new SceneData("DontDestroyOnLoad");
        static bool s_Loading;

        internal static SceneData ActiveOrDefault()
        {
            if (Active == null) { Active = new SceneData(""); Loaded.Add(Active); }
            return Active;
        }

        internal static SceneData Find(string name)
        {
            foreach (SceneData s in Loaded) if (s.Name == name) return s;
            return null;
        }

        internal static bool Exists(string name)
        {
            if (name != null && Builders.ContainsKey(name)) return true;
            UnityStandIn.Player.Log("error", "Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            return false;
        }

        internal static void LoadNow(string name, SceneManagement.LoadSceneMode mode)
        {
            bool wasLoading = s_Loading;
            s_Loading = true;
            try
            {
                if (mode == SceneManagement.LoadSceneMode.Single)
                {
                    foreach (SceneData s in Loaded.ToArray())
                    {
                        foreach (GameObject root in Engine.RootsOf(s)) Engine.DestroyNow(root);
                        s.Loaded = false;
                    }
                    Loaded.Clear();
                }
                SceneData scene = new SceneData(name);
                Loaded.Add(scene);
                if (mode == SceneManagement.LoadSceneMode.Single || Active == null || !Active.Loaded) Active = scene;
                UnityStandIn.Player.Log("scene", mode == SceneManagement.LoadSceneMode.Single ? name : name + " (additive)");
                SceneData previous = Engine.BuildingScene;
                Engine.BuildingScene = scene;
                Engine.Suspend++;
                try { Engine.Guard(Builders[name], "scene builder " + name); }
                finally { Engine.Suspend--; Engine.BuildingScene = previous; }
                List<GameObject> roots = Engine.RootsOf(scene);
                Engine.Suspend++;
                try { Wiring.Wire(roots); }
                finally { Engine.Suspend--; }
                foreach (GameObject root in roots) Engine.Sync(root);
            }
            finally { s_Loading = wasLoading; }
        }

        internal static bool MustDefer { get { return Engine.InFrame || s_Loading || Engine.Suspend > 0; } }

        internal static void Unload(SceneData scene)
        {
            if (scene == null || !scene.Loaded) return;
            foreach (GameObject root in Engine.RootsOf(scene)) Engine.DestroyNow(root);
            scene.Loaded = false;
            Loaded.Remove(scene);
            if (Active == scene) Active = Loaded.Count > 0 ? Loaded[0] : null;
        }

        internal static void ResetScenes()
        {
            Loaded.Clear();
            Active = null;
            DontDestroy = new SceneData("DontDestroyOnLoad");
            s_Loading = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        readonly SceneData m_Data;
        internal Scene(SceneData data) { m_Data = data; }
        public string name { get { return m_Data == null ? null : m_Data.Name; } }
        public bool isLoaded { get { return m_Data != null && m_Data.Loaded; } }
        public int handle { get { return m_Data == null ? 0 : m_Data.Handle; } }
        public bool IsValid() { return m_Data != null; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!Scenes.Exists(sceneName)) return;
            if (Scenes.MustDefer) Engine.Defer(() => Scenes.LoadNow(sceneName, mode));
            else Scenes.LoadNow(sceneName, mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!Scenes.Exists(sceneName)) return null;
            AsyncOperation op = new AsyncOperation();
            Engine.Defer(() => { Scenes.LoadNow(sceneName, mode); op.SetDone(); });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            SceneData scene = Scenes.Find(sceneName);
            if (scene == null) return null;
            AsyncOperation op = new AsyncOperation();
            Engine.Defer(() => { Scenes.Unload(scene); op.SetDone(); });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene) { return UnloadSceneAsync(scene.name); }

        public static Scene GetSceneByName(string name) { return new Scene(Scenes.Find(name)); }
    }
}
