// Stand-in for the Unity engine's GameObject: name, tag, activity, components, lookup by name and tag,
// SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        // Objects of the loaded scenes in creation order (prefab templates are not among them).
        internal static readonly List<GameObject> sAll = new List<GameObject>();

        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActiveSelf = true;
        internal bool mInScene;
        internal bool mPending;
        internal bool mDontDestroy;

        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag not defined in the
        /// project is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; internal set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Build.Register(this);
            Transform t = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform = t;
            Attach(t);
            foreach (Type type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                    AddComponent(type);
            }
        }

        public bool activeSelf { get { return mActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!mInScene || mDestroyed)
                    return false;
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.mActiveSelf)
                        return false;
                }
                return true;
            }
        }

        // Activating runs Awake and OnEnable of the components that become active; deactivating runs
        // OnDisable and stops their coroutines.
        public void SetActive(bool value)
        {
            if (mActiveSelf == value)
                return;
            mActiveSelf = value;
            Loop.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req.m_Type0 == typeof(RectTransform) && !(transform is RectTransform))
                    UseRectTransform();
                else if (GetComponent(req.m_Type0) == null)
                    AddComponent(req.m_Type0);
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (c is MonoBehaviour mb)
                Loop.Refresh(mb);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            mComponents.Add(c);
        }

        // A UI component needs a RectTransform, which takes the place of the plain Transform.
        void UseRectTransform()
        {
            Transform old = transform;
            var rt = new RectTransform();
            rt.gameObject = this;
            rt.localPosition = old.localPosition;
            rt.localRotation = old.localRotation;
            rt.localScale = old.localScale;
            rt.mParent = old.mParent;
            if (old.mParent != null)
                old.mParent.mChildren[old.mParent.mChildren.IndexOf(old)] = rt;
            rt.mChildren.AddRange(old.mChildren);
            foreach (Transform child in rt.mChildren)
                child.mParent = rt;
            old.mDestroyed = true;
            mComponents[mComponents.IndexOf(old)] = rt;
            transform = rt;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in mComponents)
            {
                if (c is T t)
                    return t;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents)
            {
                if (type.IsInstanceOfType(c))
                    return c;
            }
            return null;
        }

        // Searches this object and then its children, depth first; inactive ones only when asked.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            CollectInChildren(transform, includeInactive, result);
            return result.ToArray();
        }

        static void CollectInChildren<T>(Transform t, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy)
                return;
            foreach (Component c in t.gameObject.mComponents)
            {
                if (c is T x)
                    result.Add(x);
            }
            foreach (Transform child in t.mChildren)
                CollectInChildren(child, includeInactive, result);
        }

        // Calls the named method on every MonoBehaviour of this object.
        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy)
                return;
            bool received = false;
            foreach (Component c in mComponents.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.mDestroyed)
                    continue;
                MethodInfo m = Loop.FindMethod(c.GetType(), methodName, 1) ?? Loop.FindMethod(c.GetType(), methodName, 0);
                if (m == null)
                    continue;
                received = true;
                Loop.Call(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Finds an active object by name, or by a path of names such as "Canvas/Panel" ("/Canvas/Panel"
        // starts at a root object).
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string path = rooted ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in sAll)
            {
                if (!go.activeInHierarchy || go.name != first || (rooted && go.transform.parent != null))
                    continue;
                if (slash < 0)
                    return go;
                Transform t = go.transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy)
                    return t.gameObject;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>
        /// A tag that is not defined simply matches nothing here, so this gives an empty array and
        /// FindGameObjectWithTag gives null, unlike Unity, which throws for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var result = new List<GameObject>();
            foreach (GameObject go in sAll)
            {
                if (go.activeInHierarchy && go.tag == tag)
                    result.Add(go);
            }
            return result.ToArray();
        }
    }
}
