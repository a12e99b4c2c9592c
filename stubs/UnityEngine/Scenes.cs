// Stand-in for Unity's engine part SceneManagement (plain, nothing drawn): scenes are built by the builders the host
// registered (UnityStandIn.Player.RegisterScene), wired, then activated; a load (Single, the only mode) destroys the
// previous scenes' roots except DontDestroyOnLoad objects. Sync loads complete at once between frames, else at the
// start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        internal readonly string Name;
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

        internal static void LoadNow(string name)
        {
            bool wasLoading = s_Loading;
            s_Loading = true;
            try
            {
                foreach (SceneData s in Loaded.ToArray()) Unload(s);
                SceneData scene = new SceneData(name);
                Loaded.Add(scene);
                Active = scene;
                UnityStandIn.Player.Log("scene", name);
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
    /// <summary>
    /// Only Single exists, and the mode arguments below are ignored, while Unity also offers
    /// Additive (1), which keeps the loaded scenes.
    /// </summary>
    public enum LoadSceneMode { Single = 0 }

    public struct Scene
    {
        readonly SceneData m_Data;
        internal Scene(SceneData data) { m_Data = data; }
        public bool isLoaded { get { return m_Data != null && m_Data.Loaded; } }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!Scenes.Exists(sceneName)) return;
            // Outside a frame, with no load or build under way, the scene is built at once, while
            // Unity's LoadScene always completes in the next frame.
            if (Scenes.MustDefer) Engine.Defer(() => Scenes.LoadNow(sceneName));
            else Scenes.LoadNow(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!Scenes.Exists(sceneName)) return null;
            AsyncOperation op = new AsyncOperation();
            Engine.Defer(() => { Scenes.LoadNow(sceneName); op.SetDone(); });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            SceneData scene = Scenes.Find(sceneName);
            // The only loaded scene is unloaded here as well, while Unity refuses to unload the
            // last loaded scene and returns null.
            if (scene == null) return null;
            AsyncOperation op = new AsyncOperation();
            Engine.Defer(() => { Scenes.Unload(scene); op.SetDone(); });
            return op;
        }

        public static Scene GetSceneByName(string name) { return new Scene(Scenes.Find(name)); }
    }
}
