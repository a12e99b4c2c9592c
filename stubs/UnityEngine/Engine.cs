// Stand-in for Unity's engine part "player loop" (plain, nothing drawn): the frame clock, the life-cycle messages
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy; found by reflection by name),
// coroutines, Invoke, animation events, deferred work (scene loads, web replies) and end-of-frame destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float FrameStep = 1f / 30f;
        internal static int FrameCount;
        internal static float TimeNow;
        internal static bool InFrame;
        internal static int Suspend;              // > 0 while a scene, prefab or clone is being built: no life cycle yet
        internal static bool BuildingAsset;       // objects created now are prefab assets
        internal static SceneData BuildingScene;  // parentless objects created now go to this scene

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Scheduled> s_Invokes = new List<Scheduled>();
        static readonly List<Scheduled> s_AnimEvents = new List<Scheduled>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static List<Action> s_Deferred = new List<Action>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        // Raised by Player.Reset after everything was destroyed: other stand-ins (UI) clear their statics here.
        internal static event Action Resetting;

        class Scheduled { public Component Owner; public string Method; public float Due; public int Frame; }

        // ---------- objects and scenes ----------
        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
            if (BuildingAsset) go.m_IsAsset = true;
            else go.m_Scene = BuildingScene ?? Scenes.ActiveOrDefault();
        }

        internal static GameObject Root(GameObject go) { return go.transform.root.gameObject; }
        internal static SceneData SceneOf(GameObject go) { return Root(go).m_Scene; }
        internal static bool IsAsset(GameObject go) { return Root(go).m_IsAsset; }

        internal static IEnumerable<GameObject> LiveRoots()
        {
            foreach (GameObject go in s_Objects.ToArray())
                if (!go.m_Destroyed && (object)go.transform.parent == null && !go.m_IsAsset) yield return go;
        }

        internal static List<GameObject> RootsOf(SceneData scene)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in LiveRoots()) if (go.m_Scene == scene) list.Add(go);
            return list;
        }

        // Live (scene and DontDestroyOnLoad) objects, roots in creation order, each tree depth first.
        internal static List<GameObject> LiveObjectsInOrder()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in LiveRoots()) AddTree(root, list);
            return list;
        }

        internal static void AddTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform c in go.transform.m_Children) AddTree(c.m_GameObject, list);
        }

        // ---------- life cycle ----------
        // Brings every MonoBehaviour of the tree in line with its state: Awake once active, OnEnable/OnDisable as
        // enabled && activeInHierarchy changes, Start queued; deactivation stops coroutines.
        internal static void Sync(GameObject go)
        {
            if (Suspend > 0 || go.m_Destroyed || IsAsset(go)) return;
            SyncTree(go);
        }

        static void SyncTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null) SyncBehaviour(mb);
            }
            foreach (Transform child in go.transform.m_Children.ToArray()) SyncTree(child.m_GameObject);
        }

        static void SyncBehaviour(MonoBehaviour mb)
        {
            GameObject go = mb.m_GameObject;
            if (mb.m_Destroyed || (object)go == null || go.m_Destroyed || Suspend > 0) return;
            if (go.activeInHierarchy)
            {
                if (!mb.m_Awoken)
                {
                    mb.m_Awoken = true;
                    s_Behaviours.Add(mb);
                    Call(mb, "Awake");
                    if (mb.m_Destroyed || !go.activeInHierarchy) return;
                }
                if (mb.m_Enabled && !mb.m_OnEnabled)
                {
                    mb.m_OnEnabled = true;
                    Call(mb, "OnEnable");
                }
                else if (!mb.m_Enabled && mb.m_OnEnabled)
                {
                    mb.m_OnEnabled = false;
                    Call(mb, "OnDisable");
                }
                if (mb.m_OnEnabled && !mb.m_Started && !mb.m_StartQueued)
                {
                    mb.m_StartQueued = true;
                    s_StartQueue.Add(mb);
                }
            }
            else
            {
                if (mb.m_OnEnabled)
                {
                    mb.m_OnEnabled = false;
                    Call(mb, "OnDisable");
                }
                StopCoroutines(mb, null, null);
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_Started && mb.m_Enabled && (object)mb.m_GameObject != null
                && !mb.m_GameObject.m_Destroyed && mb.m_GameObject.activeInHierarchy && !IsAsset(mb.m_GameObject);
        }

        static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                MonoBehaviour mb = s_StartQueue[0];
                s_StartQueue.RemoveAt(0);
                mb.m_StartQueued = false;
                if (mb.m_Destroyed || mb.m_Started || !mb.m_OnEnabled) continue;
                mb.m_Started = true;
                Call(mb, "Start");
            }
        }

        static void RunMessage(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (Runs(mb)) Call(mb, message);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!s_Methods.TryGetValue(type, out byName)) s_Methods[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo found;
            if (byName.TryGetValue(name, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == 0 && !m.ContainsGenericParameters) { found = m; break; }
                if (found != null) break;
            }
            byName[name] = found;
            return found;
        }

        // Calls a parameterless method by name (any visibility); an IEnumerator Start runs as a coroutine.
        internal static bool Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            object result = null;
            Guard(() => { result = m.Invoke(mb, null); }, mb.GetType().Name + "." + name);
            IEnumerator routine = result as IEnumerator;
            if (routine != null && !mb.m_Destroyed) mb.StartCoroutine(routine);
            return true;
        }

        internal static void SendMessage(GameObject go, string name)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null && !mb.m_Destroyed) Call(mb, name);
            }
        }

        internal static void Guard(Action action, string context)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                UnityStandIn.Player.Log("exception", context + ": " + e);
            }
        }

        // ---------- destruction ----------
        internal static void QueueDestroy(Object obj, float delay)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, TimeNow + delay));
        }

        static void ProcessDestroys()
        {
            List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
            for (int i = 0; i < s_DestroyQueue.Count; i++)
                if (s_DestroyQueue[i].Value <= TimeNow + 1e-5f) { due.Add(s_DestroyQueue[i]); s_DestroyQueue.RemoveAt(i); i--; }
            foreach (KeyValuePair<Object, float> e in due) DestroyNow(e.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if ((object)go != null) { DestroyGameObject(go); return; }
            if (obj is Transform) { UnityStandIn.Player.Log("error", "Destroying the transform component is not permitted: " + obj.name); return; }
            Component c = obj as Component;
            if ((object)c == null) { obj.m_Destroyed = true; return; }
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                if (mb.m_OnEnabled) { mb.m_OnEnabled = false; Call(mb, "OnDisable"); }
                if (mb.m_Awoken && !mb.m_Destroyed) Call(mb, "OnDestroy");
            }
            MarkDestroyed(c);
            if ((object)c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
        }

        static void DestroyGameObject(GameObject go)
        {
            List<GameObject> tree = new List<GameObject>();
            AddTree(go, tree);
            foreach (GameObject g in tree)
                foreach (Component c in g.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.m_OnEnabled) { mb.m_OnEnabled = false; Call(mb, "OnDisable"); }
                }
            foreach (GameObject g in tree)
                foreach (Component c in g.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.m_Awoken && !mb.m_Destroyed) Call(mb, "OnDestroy");
                }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_Components) MarkDestroyed(c);
                g.m_Destroyed = true;
                s_Objects.Remove(g);
            }
            Transform parent = go.transform.m_Parent;
            if ((object)parent != null) parent.m_Children.Remove(go.transform);
        }

        static void MarkDestroyed(Component c)
        {
            c.m_Destroyed = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb == null) return;
            StopCoroutines(mb, null, null);
            CancelInvoke(mb, null);
            s_Behaviours.Remove(mb);
        }

        // ---------- coroutines ----------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine();
            co.m_Owner = owner;
            co.m_Routine = routine;
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                MonoBehaviour owner = co.m_Owner;
                // A destroyed or inactive owner ends the coroutine silently, even on the first
                // step from StartCoroutine. Unity refuses to start a coroutine on an inactive
                // object and logs an error.
                if (owner.m_Destroyed || (object)owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy) { co.m_Done = true; return; }
                IEnumerator top = co.m_Stack.Peek();
                bool moved = false;
                Exception error = null;
                try { moved = top.MoveNext(); } catch (Exception e) { error = e; }
                if (error != null)
                {
                    UnityStandIn.Player.Log("exception", "coroutine of " + owner.GetType().Name + ": " + error);
                    co.m_Done = true;
                    return;
                }
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) co.m_Done = true;
                    continue;
                }
                object cur = top.Current;
                co.m_WaitObject = cur;
                co.m_WaitFrame = FrameCount;
                WaitForSeconds seconds = cur as WaitForSeconds;
                if (cur == null) co.m_WaitKind = 0;
                else if (seconds != null) { co.m_WaitKind = 1; co.m_WaitUntil = TimeNow + seconds.m_Seconds; }
                else if (cur is WaitForEndOfFrame) { co.m_WaitKind = 2; co.m_WaitFrame = InFrame ? FrameCount : FrameCount + 1; }
                else if (cur is Coroutine) co.m_WaitKind = 3;
                else if (cur is AsyncOperation) co.m_WaitKind = 4;
                else if (cur is IEnumerator) { co.m_Stack.Push((IEnumerator)cur); continue; }
                else co.m_WaitKind = 0;
                return;
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            switch (co.m_WaitKind)
            {
                case 1: return !endOfFrame && FrameCount > co.m_WaitFrame && TimeNow >= co.m_WaitUntil - 1e-5f;
                case 2: return endOfFrame && FrameCount >= co.m_WaitFrame;
                case 3: return !endOfFrame && ((Coroutine)co.m_WaitObject).m_Done;
                case 4: return !endOfFrame && ((AsyncOperation)co.m_WaitObject).isDone;
                default: return !endOfFrame && FrameCount > co.m_WaitFrame;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
                if (!co.m_Done && Ready(co, endOfFrame)) Step(co);
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, Coroutine coroutine)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if ((object)co.m_Owner != (object)owner) continue;
                if (routine == null && coroutine == null) co.m_Done = true;
                else if (routine != null && co.m_Routine == routine) co.m_Done = true;
                else if (coroutine != null && co == coroutine) co.m_Done = true;
            }
        }

        // ---------- Invoke and animation events ----------
        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            if ((object)owner.m_GameObject == null || owner.m_Destroyed) return;
            s_Invokes.Add(new Scheduled { Owner = owner, Method = method, Due = TimeNow + delay, Frame = FrameCount });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(s => (object)s.Owner == (object)owner && (method == null || s.Method == method));
        }

        internal static void ScheduleClip(Animator animator, string state)
        {
            // Each event of the state fires only once, timed from this call at the clip times.
            // Unity's Animator fires events as playback passes them, so a looping clip repeats
            // them on every loop.
            s_AnimEvents.RemoveAll(s => (object)s.Owner == (object)animator);
            foreach (UnityStandIn.ClipEvent e in UnityStandIn.Player.ClipEventsOf(state))
                s_AnimEvents.Add(new Scheduled { Owner = animator, Method = e.Method, Due = TimeNow + e.Time, Frame = FrameCount });
        }

        static bool IsDue(Scheduled s) { return FrameCount > s.Frame && TimeNow >= s.Due - 1e-5f; }

        static void RunScheduled()
        {
            foreach (Scheduled s in s_Invokes.ToArray())
            {
                if (s.Owner.m_Destroyed) { s_Invokes.Remove(s); continue; }
                if (!IsDue(s) || !s_Invokes.Remove(s)) continue;
                MonoBehaviour mb = (MonoBehaviour)s.Owner;
                if (!Call(mb, s.Method))
                    UnityStandIn.Player.Log("error", "Trying to Invoke method: " + mb.GetType().Name + "." + s.Method + " couldn't be called.");
            }
            foreach (Scheduled s in s_AnimEvents.ToArray())
            {
                Animator a = (Animator)s.Owner;
                if (a.m_Destroyed) { s_AnimEvents.Remove(s); continue; }
                if (!IsDue(s) || !a.isActiveAndEnabled || !s_AnimEvents.Remove(s)) continue;
                // Only a parameterless method of that name can be called, because FindMethod skips
                // any method with parameters. An event function taking a float, int, string,
                // object or AnimationEvent argument is never called here, though Unity's animation
                // events can call it.
                SendMessage(a.m_GameObject, s.Method);
            }
        }

        // ---------- deferred work and the frame ----------
        internal static void Defer(Action action) { s_Deferred.Add(action); }

        static void RunDeferred()
        {
            List<Action> now = s_Deferred;
            s_Deferred = new List<Action>();
            foreach (Action a in now) Guard(a, "deferred");
        }

        internal static void Frame()
        {
            if (InFrame) throw new InvalidOperationException("UnityStandIn.Player.Frame() called during a frame");
            InFrame = true;
            try
            {
                FrameCount++;
                // Time is the frame count times the fixed step, so frame 3 reads 0.1 s. Unlike
                // Unity's Time.time, it follows neither the wall clock nor Time.timeScale.
                TimeNow = FrameCount * FrameStep;
                Input.BeginFrame();
                ProcessDestroys();
                RunDeferred();
                UnityStandIn.Player.RaiseTick();
                RunStarts();
                // FixedUpdate runs exactly once a frame here. Unity runs it zero or more times per
                // frame, once for each fixed step that has elapsed.
                RunMessage("FixedUpdate");
                RunMessage("Update");
                RunScheduled();
                RunCoroutines(false);
                RunMessage("LateUpdate");
                RunCoroutines(true);
                ProcessDestroys();
                Input.EndFrame();
            }
            finally { InFrame = false; }
        }

        internal static void ResetAll()
        {
            foreach (GameObject go in s_Objects.ToArray())
                if ((object)go.transform.parent == null && !go.m_Destroyed) DestroyGameObject(go);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_StartQueue.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_AnimEvents.Clear();
            s_DestroyQueue.Clear();
            s_Deferred.Clear();
            FrameCount = 0;
            TimeNow = 0f;
            Suspend = 0;
            BuildingAsset = false;
            BuildingScene = null;
            Scenes.ResetScenes();
            Resources.ResetCache();
            Input.ResetInput();
            PlayerPrefs.ResetCache();
            Random.ResetSeed();
            Action r = Resetting;
            if (r != null) r();
        }
    }
}
