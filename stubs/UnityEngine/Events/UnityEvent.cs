// Stand-in for Unity's UnityEngine.Events UnityEvent (plain, nothing drawn): a zero-argument event whose Invoke
// really calls its runtime listeners, in the order they were added.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public UnityEvent()
        {
        }

        public void AddListener(UnityAction call)
        {
            AddCall(call);
        }

        public void Invoke()
        {
            Delegate[] calls = PrepareInvoke();
            for (int i = 0; i < calls.Length; i++)
                ((UnityAction)calls[i])();
        }
    }
}
