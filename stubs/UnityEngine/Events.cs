// Stand-in for Unity's UnityEngine.Events (UnityAction, UnityEvent).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        // Listeners added from code are runtime state, as in Unity: a copy of the object does not get them.
        [NonSerialized]
        List<UnityAction> mListeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            mListeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            mListeners.Clear();
        }

        // Calls the listeners present when Invoke starts.
        public void Invoke()
        {
            foreach (UnityAction call in mListeners.ToArray())
                call();
        }
    }
}
