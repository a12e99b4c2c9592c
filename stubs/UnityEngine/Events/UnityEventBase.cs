// Stand-in for Unity's UnityEngine.Events UnityEventBase (plain, nothing drawn): the runtime listener list shared by
// UnityEvent and UnityEvent<T0>. The list is [NonSerialized] and made by its initializer, so a clone made by
// Instantiate starts with no runtime listeners, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized]
        private List<Delegate> m_Calls = new List<Delegate>();

        protected UnityEventBase()
        {
        }

        // Listeners in the order they were added; AddListener adds a listener again if it is already there.
        internal void AddCall(Delegate call)
        {
            if (call == null)
                return;
            m_Calls.Add(call);
        }

        // A copy of the list: listeners that add or remove listeners while the event runs change the next call only.
        internal Delegate[] PrepareInvoke()
        {
            return m_Calls.ToArray();
        }

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }
    }
}
