// Stand-in for Unity's engine part Resources (plain, nothing drawn): GameObjects are the prefabs the host registered
// (UnityStandIn.Player.RegisterPrefab), built once as assets (no scene, no life cycle) and wired; a Sprite, Texture or
// AudioClip is a blank placeholder named after the path's last part (the art is missing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Resources
    {
        internal static readonly Dictionary<string, Func<GameObject>> Builders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            bool wantsPrefab = systemTypeInstance.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(systemTypeInstance);
            GameObject prefab = LoadPrefab(path, wantsPrefab);
            if ((object)prefab != null)
            {
                if (systemTypeInstance.IsAssignableFrom(typeof(GameObject))) return prefab;
                if (typeof(Component).IsAssignableFrom(systemTypeInstance)) return prefab.GetComponent(systemTypeInstance);
                return null;
            }
            // Any path gives a blank 4×4 placeholder here, while Unity returns null when no such
            // asset exists under a Resources folder.
            if (systemTypeInstance == typeof(Sprite) || systemTypeInstance == typeof(Texture2D) || systemTypeInstance == typeof(Texture)
                || systemTypeInstance == typeof(AudioClip))
            {
                string key = systemTypeInstance.Name + ":" + path;
                Object cached;
                if (s_Cache.TryGetValue(key, out cached) && cached.IsAlive) return cached;
                string shortName = path.Substring(path.LastIndexOf('/') + 1);
                Object placeholder;
                if (systemTypeInstance == typeof(AudioClip)) placeholder = new AudioClip();
                else if (systemTypeInstance == typeof(Sprite))
                {
                    Texture2D tex = new Texture2D(4, 4);
                    tex.name = shortName;
                    placeholder = Sprite.Create(tex, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f), 100f);
                }
                else placeholder = new Texture2D(4, 4);
                placeholder.name = shortName;
                s_Cache[key] = placeholder;
                return placeholder;
            }
            return null;
        }

        static GameObject LoadPrefab(string path, bool logMissing)
        {
            Object cached;
            if (s_Cache.TryGetValue("prefab:" + path, out cached) && cached.IsAlive) return (GameObject)cached;
            Func<GameObject> build;
            if (!Builders.TryGetValue(path, out build))
            {
                if (logMissing) UnityStandIn.Player.Log("debug", "Resources.Load: no prefab registered at " + path);
                return null;
            }
            GameObject root = null;
            bool wasAsset = Engine.BuildingAsset;
            Engine.BuildingAsset = true;
            Engine.Suspend++;
            try
            {
                Engine.Guard(() => { root = build(); }, "prefab builder " + path);
                if ((object)root != null)
                {
                    root.m_IsAsset = true;
                    Wiring.Wire(new List<GameObject> { root });
                }
            }
            finally { Engine.Suspend--; Engine.BuildingAsset = wasAsset; }
            if ((object)root == null) return null;
            s_Cache["prefab:" + path] = root;
            return root;
        }

        /// <summary>
        /// Nothing is freed here and the operation is already done, while Unity unloads
        /// unreferenced assets over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return AsyncOperation.Done(); }

        internal static void ResetCache() { s_Cache.Clear(); }
    }
}
