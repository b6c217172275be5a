// Stand-in for the Unity engine's UnityEngine.Object (names, Unity-style null for destroyed objects,
// Destroy, DontDestroyOnLoad, Instantiate, FindObjectOfType) and ScriptableObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string mName = "";
        internal bool mDestroyed;

        public string name
        {
            get { Component c = this as Component; return (object)c != null ? c.gameObject.name : mName; }
            set { Component c = this as Component; if ((object)c != null) c.gameObject.name = value; else mName = value; }
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.mDestroyed;
            bool bNull = (object)b == null || b.mDestroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        // The object goes at the end of the frame (or t seconds later), its children with it.
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null)
                return;
            Loop.ScheduleDestroy(obj, Time.time + t);
        }

        // Only root objects can be kept across scene loads.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.mDontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Build.Instantiate(original, null, true);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Build.Instantiate(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            return Build.Instantiate(original, parent, instantiateInWorldSpace);
        }

        // Objects and components on active objects of the loaded scenes.
        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var result = new List<T>();
            foreach (GameObject go in GameObject.sAll)
            {
                if (!go.activeInHierarchy)
                    continue;
                if (go is T g)
                    result.Add(g);
                foreach (Component c in go.mComponents)
                {
                    if (c is T t)
                        result.Add(t);
                }
            }
            return result.ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            // Unity's CreateInstance also runs Awake and OnEnable on the new object; this stub
            // only constructs it, so neither of them is called.
            T obj = (T)Activator.CreateInstance(typeof(T), true);
            obj.name = "";
            return obj;
        }
    }
}
