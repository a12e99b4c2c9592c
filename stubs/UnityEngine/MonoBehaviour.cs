// Stand-in for Unity's engine part MonoBehaviour (plain, nothing drawn): life-cycle state (driven by Engine.cs),
// coroutines and their yield instructions, Invoke/CancelInvoke by method name, print.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_OnEnabled, m_Started, m_StartQueued;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if ((object)m_GameObject == null || m_Destroyed || !m_GameObject.activeInHierarchy)
            {
                UnityStandIn.Player.Log("error", "Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, routine, null); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) Engine.StopCoroutines(this, null, routine); }

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal readonly System.Collections.Generic.Stack<IEnumerator> m_Stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal bool m_Done;
        internal int m_WaitKind;          // 0 next frame, 1 seconds, 2 end of frame, 3 coroutine, 4 async operation
        internal int m_WaitFrame;
        internal float m_WaitUntil;
        internal object m_WaitObject;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // Yielded as a nested IEnumerator: MoveNext answers keepWaiting, so the coroutine resumes once it is false.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        bool m_IsDone;
        Action<AsyncOperation> m_Completed;

        public bool isDone { get { return m_IsDone; } }

        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else m_Completed += value; }
            remove { m_Completed -= value; }
        }

        internal void SetDone()
        {
            if (m_IsDone) return;
            m_IsDone = true;
            Action<AsyncOperation> c = m_Completed;
            m_Completed = null;
            if (c != null) Engine.Guard(() => c(this), "AsyncOperation.completed");
        }

        internal static AsyncOperation Done() { AsyncOperation op = new AsyncOperation(); op.m_IsDone = true; return op; }
    }
}
