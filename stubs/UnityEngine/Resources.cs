// Stand-in for the Unity engine's Resources and its asset loader: prefabs come from the builders the host
// registered, art is a blank placeholder named after its path, sprite sheets list their sprites in
// Resources/<sheet>.txt beside the program. Also what the loader does when it builds a scene or a prefab
// (filling empty object fields, as the scene file would) and Instantiate's copy of an object tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable SYSLIB0050 // NonSerialized and [Serializable] are what Unity's serializer goes by

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Func<GameObject>> sPrefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object[]> sSheets = new Dictionary<string, Object[]>();

        static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        internal static void Register(string path, Func<GameObject> builder)
        {
            sPrefabBuilders[path] = builder;
            sLoaded.Remove(typeof(GameObject).FullName + ":" + path);
        }

        internal static void Reset()
        {
            sPrefabBuilders.Clear();
            sLoaded.Clear();
            sSheets.Clear();
        }

        // A prefab, or else an asset kept as a data file at the path.
        public static Object Load(string path)
        {
            return (Object)Load<GameObject>(path) ?? ScriptableObjectData.Load(path);
        }

        // A prefab (the template outside the scene, built once) or a blank piece of art; the same
        // object on every load.
        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + ":" + path;
            if (sLoaded.TryGetValue(key, out Object loaded))
                return (T)loaded;
            Object asset;
            if (typeof(T) == typeof(GameObject))
            {
                if (!sPrefabBuilders.TryGetValue(path, out Func<GameObject> builder))
                    return null;
                asset = Build.Prefab(builder);
            }
            else if (typeof(Component).IsAssignableFrom(typeof(T)) || typeof(ScriptableObject).IsAssignableFrom(typeof(T)))
            {
                return null;
            }
            else
            {
                asset = Blank<T>(path.Substring(path.LastIndexOf('/') + 1));
            }
            sLoaded[key] = asset;
            return (T)asset;
        }

        // One blank asset for each name listed in Resources/<path>.txt; none when there is no such file.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + ":" + path;
            if (!sSheets.TryGetValue(key, out Object[] all))
            {
                var list = new List<Object>();
                string file = Path.Combine(Folder, path + ".txt");
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        if (line.Trim().Length > 0)
                            list.Add(Blank<T>(line.Trim()));
                    }
                }
                all = list.ToArray();
                sSheets[key] = all;
            }
            var result = new T[all.Length];
            Array.Copy(all, result, all.Length);
            return result;
        }

        static T Blank<T>(string name) where T : Object
        {
            T asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = name;
            return asset;
        }
    }

    // Building scenes and prefabs, and copying object trees.
    internal static class Build
    {
        class Context
        {
            public readonly List<GameObject> Created = new List<GameObject>();
            public bool InScene;
        }

        // Levels of blank objects made for empty fields: the builder's objects' fields, the blanks'
        // fields, and theirs.
        const int FillDepth = 3;

        static Context sContext;

        // A new object belongs to the scene, unless a prefab is being built; while a scene or prefab is
        // being built its objects wait for their Awake.
        internal static void Register(GameObject go)
        {
            go.mInScene = sContext == null || sContext.InScene;
            go.mPending = sContext != null;
            if (go.mInScene)
                GameObject.sAll.Add(go);
            if (sContext != null)
                sContext.Created.Add(go);
        }

        internal static void RunScene(Action builder)
        {
            Activate(Capture(true, builder));
        }

        internal static GameObject Prefab(Func<GameObject> builder)
        {
            GameObject root = null;
            Capture(false, () => root = builder());
            return root;
        }

        static List<GameObject> Capture(bool inScene, Action builder)
        {
            Context outer = sContext;
            var ctx = new Context { InScene = inScene };
            sContext = ctx;
            try
            {
                builder();
                foreach (GameObject go in ctx.Created.ToArray())
                    FillObject(go, 1);
            }
            finally
            {
                sContext = outer;
            }
            return ctx.Created;
        }

        static void Activate(List<GameObject> created)
        {
            foreach (GameObject go in created)
                go.mPending = false;
            foreach (GameObject go in created)
            {
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (c is MonoBehaviour mb)
                        Loop.Refresh(mb);
                }
            }
        }

        static void FillObject(GameObject go, int level)
        {
            foreach (Component c in go.mComponents.ToArray())
            {
                if (c is MonoBehaviour mb)
                    Fill(mb, level);
            }
        }

        // Each empty GameObject or component field that the inspector shows gets a new blank child object
        // named after the field, carrying a component of the field's type.
        static void Fill(MonoBehaviour comp, int level)
        {
            for (Type t = comp.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsInitOnly || f.IsNotSerialized
                        || f.IsDefined(typeof(HideInInspector), false) || f.GetValue(comp) != null)
                        continue;
                    // A scene file holds no null strings: an empty one loads as "".
                    if (ft == typeof(string))
                    {
                        f.SetValue(comp, "");
                        continue;
                    }
                    if (ft != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(ft) || ft.IsAbstract
                        || ft == typeof(Component) || ft == typeof(Behaviour) || ft == typeof(MonoBehaviour)))
                        continue;
                    bool rect = comp.transform is RectTransform || ft == typeof(RectTransform);
                    var child = new GameObject(f.Name, rect ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
                    child.transform.SetParent(comp.transform, false);
                    if (ft == typeof(GameObject))
                        f.SetValue(comp, child);
                    else if (typeof(Transform).IsAssignableFrom(ft))
                        f.SetValue(comp, child.transform);
                    else
                        f.SetValue(comp, child.AddComponent(ft));
                    if (level < FillDepth)
                        FillObject(child, level + 1);
                }
            }
        }

        // Copies the object tree of original (a GameObject or a component's object). References inside
        // the tree point into the copy, others stay; the copy then gets Awake and OnEnable.
        internal static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var created = new List<GameObject>();
            GameObject root = CloneTree(source.transform, null, map, created);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Behaviour b)
                    ((Behaviour)pair.Value).mEnabled = b.mEnabled;
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, map, 0);
            }
            if (parent == null || worldPositionStays)
            {
                root.transform.localPosition = source.transform.position;
                root.transform.localRotation = source.transform.rotation;
            }
            if (parent != null)
                root.transform.SetParent(parent, worldPositionStays);
            if (sContext == null)
                Activate(created);
            return (T)map[original];
        }

        static GameObject CloneTree(Transform src, Transform parent, Dictionary<Object, Object> map, List<GameObject> created)
        {
            var go = new GameObject(src.gameObject.name, src is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.mPending = true;
            created.Add(go);
            go.mActiveSelf = src.gameObject.mActiveSelf;
            go.tag = src.gameObject.tag;
            Transform t = go.transform;
            t.localPosition = src.localPosition;
            t.localRotation = src.localRotation;
            t.localScale = src.localScale;
            if (src is RectTransform srcRect)
                ((RectTransform)t).sizeDelta = srcRect.sizeDelta;
            if (parent != null)
            {
                t.mParent = parent;
                parent.mChildren.Add(t);
            }
            map[src.gameObject] = go;
            map[src] = t;
            foreach (Component c in src.gameObject.mComponents)
            {
                if (c is Transform)
                    continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.mChildren)
                CloneTree(child, t, map, created);
            return go;
        }

        // What the engine's serializer would carry over: for the game's scripts their public and
        // [SerializeField] fields, for the engine's own components all their state; nested
        // [Serializable] objects, arrays and lists are copied, delegates are not.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || (!engine && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))))
                        continue;
                    if (CopyValue(f.GetValue(src), map, depth, out object value))
                        f.SetValue(dst, value);
                }
            }
        }

        static bool CopyValue(object v, Dictionary<Object, Object> map, int depth, out object copy)
        {
            copy = v;
            if (v == null || v is string || v.GetType().IsValueType)
                return true;
            if (v is Object o)
            {
                if (map.TryGetValue(o, out Object mapped))
                    copy = mapped;
                return true;
            }
            Type type = v.GetType();
            if (v is Array array)
            {
                Array a = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    if (CopyValue(array.GetValue(i), map, depth, out object item))
                        a.SetValue(item, i);
                }
                copy = a;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object element in (IList)v)
                    list.Add(CopyValue(element, map, depth, out object item) ? item : null);
                copy = list;
                return true;
            }
            // Unity's serializer goes ten levels deep into nested objects.
            if (type.IsSerializable && !(type.Namespace ?? "").StartsWith("System") && depth < 10)
            {
                object nested = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(v, nested, map, depth + 1);
                copy = nested;
                return true;
            }
            return false;
        }
    }
}
