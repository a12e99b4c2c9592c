// Stand-in for Unity's UnityEngine.Events UnityEvent<T0> (plain, nothing drawn): a one-argument event (abstract, as in
// Unity: Toggle.ToggleEvent, InputField.SubmitEvent ... derive from it) whose Invoke really calls its runtime listeners.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public UnityEvent()
        {
        }

        public void AddListener(UnityAction<T0> call)
        {
            AddCall(call);
        }

        public void Invoke(T0 arg0)
        {
            Delegate[] calls = PrepareInvoke();
            for (int i = 0; i < calls.Length; i++)
                ((UnityAction<T0>)calls[i])(arg0);
        }
    }
}
