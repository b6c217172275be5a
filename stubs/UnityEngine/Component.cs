// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour (coroutines, Invoke).
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool mEnabled = true;

        // Enabling runs OnEnable, disabling OnDisable; a disabled behaviour gets no Update.
        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value)
                    return;
                mEnabled = value;
                if (this is MonoBehaviour mb)
                    Loop.Refresh(mb);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mAwoken;
        internal bool mEnableCalled;
        internal bool mStarted;

        // Runs the routine up to its first yield now; the loop resumes it.
        public Coroutine StartCoroutine(IEnumerator routine) { return Loop.StartCoroutine(this, routine); }

        // By name Unity stops only coroutines started by name (StartCoroutine(string)), which nothing
        // here starts, so there is nothing to stop.
        public void StopCoroutine(string methodName) { }

        public void StopAllCoroutines() { Loop.StopCoroutines(this); }

        // Calls the named method of this behaviour after time seconds, even while it is disabled or inactive.
        public void Invoke(string methodName, float time) { Loop.AddInvoke(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Loop.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke() { Loop.CancelInvokes(this); }
    }
}
