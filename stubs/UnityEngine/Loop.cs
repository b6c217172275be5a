// Stand-in for the Unity engine's player loop: lifecycle messages by reflection, coroutines and their
// yield instructions, Invoke, deferred Destroy, and Time on a simulated clock that the host advances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>
    /// Unity's WaitUntil is a CustomYieldInstruction, and so an IEnumerator; here it is a plain
    /// class that Resume recognizes by type and polls after Update.
    /// </summary>
    public sealed class WaitUntil
    {
        internal Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour mOwner;
        internal IEnumerator mRoutine;
        internal object mWait;
        internal double mResumeAt;
        internal int mYieldFrame;
        internal int mYieldPhase;
        internal bool mDone;
    }

    internal static class Loop
    {
        class InvokeEntry
        {
            public MonoBehaviour Target;
            public MethodInfo Method;
            public double Due;
            public float Rate;
            public bool Cancelled;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> sMethods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> sInvokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> sDestroys = new List<KeyValuePair<Object, double>>();
        static double sTime;
        static double sFixedTime;
        static int sFrame;
        static int sPhase;
        internal static string sPendingScene;

        internal static double Now { get { return sTime; } }

        internal static void Reset()
        {
            foreach (GameObject go in GameObject.sAll.ToArray())
            {
                if (go.transform.parent == null)
                    DestroyNow(go);
            }
            sCoroutines.Clear();
            sInvokes.Clear();
            sDestroys.Clear();
            sPendingScene = null;
            sTime = sFixedTime = 0;
            sFrame = sPhase = 0;
            Time.time = Time.deltaTime = 0f;
        }

        // The parameterless (or one-parameter) method of that name, private ones and base classes included.
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            var key = (type, name, parameterCount);
            if (sMethods.TryGetValue(key, out MethodInfo found))
                return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameterCount)
                    {
                        found = m;
                        break;
                    }
                }
            }
            sMethods[key] = found;
            return found;
        }

        // As in Unity, an exception in a script's message is logged and the frame goes on.
        internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Send(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, 0);
            if (m != null)
                Call(mb, m, null);
        }

        // Brings a behaviour's Awake/OnEnable/OnDisable up to date with its object's activity and its
        // enabled flag. Objects still being built, and prefab templates, wait.
        internal static void Refresh(MonoBehaviour mb)
        {
            GameObject go = mb.gameObject;
            if (mb.mDestroyed || go.mPending || !go.mInScene)
                return;
            if (!go.activeInHierarchy)
            {
                if (mb.mEnableCalled)
                {
                    mb.mEnableCalled = false;
                    Send(mb, "OnDisable");
                }
                StopCoroutines(mb);
                return;
            }
            if (!mb.mAwoken)
            {
                mb.mAwoken = true;
                Send(mb, "Awake");
            }
            bool enable = mb.mEnabled && go.activeInHierarchy && !mb.mDestroyed;
            if (enable && !mb.mEnableCalled)
            {
                mb.mEnableCalled = true;
                Send(mb, "OnEnable");
            }
            else if (!enable && mb.mEnableCalled)
            {
                mb.mEnableCalled = false;
                Send(mb, "OnDisable");
            }
        }

        internal static void RefreshTree(GameObject root)
        {
            foreach (GameObject go in Tree(root))
            {
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (c is MonoBehaviour mb)
                        Refresh(mb);
                }
            }
        }

        // The object and all below it, parents first.
        internal static List<GameObject> Tree(GameObject root)
        {
            var list = new List<GameObject>();
            AddTree(root.transform, list);
            return list;
        }

        static void AddTree(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (Transform child in t.mChildren.ToArray())
                AddTree(child, list);
        }

        // Behaviours that take part in this frame: alive, enabled, on an active object, not due to be destroyed.
        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.sAll)
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component c in go.mComponents)
                {
                    if (c is MonoBehaviour mb && mb.mEnabled && mb.mAwoken)
                        list.Add(mb);
                }
            }
            return list;
        }

        static bool StillLive(MonoBehaviour mb)
        {
            if (mb.mDestroyed || !mb.mEnabled || !mb.gameObject.activeInHierarchy)
                return false;
            foreach (KeyValuePair<Object, double> d in sDestroys)
            {
                if (d.Value > sTime)
                    continue;
                if (d.Key == mb)
                    return false;
                for (Transform t = mb.transform; t != null; t = t.parent)
                {
                    if (d.Key == t.gameObject)
                        return false;
                }
            }
            return true;
        }

        static void SendAll(string message, bool startedOnly)
        {
            foreach (MonoBehaviour mb in Live())
            {
                if ((!startedOnly || mb.mStarted) && StillLive(mb))
                    Send(mb, message);
            }
        }

        internal static void SendToLive(string message, object arg)
        {
            foreach (MonoBehaviour mb in Live())
            {
                MethodInfo m = FindMethod(mb.GetType(), message, 1);
                if (m != null && StillLive(mb))
                    Call(mb, m, new[] { arg });
            }
        }

        internal static void SendToLive(string message)
        {
            SendAll(message, false);
        }

        // One frame: time, Start, fixed steps, Update, coroutines, Invoke, LateUpdate, end of frame,
        // input reset, destroys, a pending scene load.
        internal static void Frame(float length)
        {
            sFrame++;
            sTime += length;
            Time.time = (float)sTime;
            Time.deltaTime = length;

            foreach (MonoBehaviour mb in Live())
            {
                if (!mb.mStarted && StillLive(mb))
                {
                    mb.mStarted = true;
                    Send(mb, "Start");
                }
            }

            // Every fixed step the frame covers runs, with no cap. With a FrameLength of 1 and a
            // fixedDeltaTime of 0.02, that is 50 FixedUpdate calls. Unity clamps a frame's time to
            // Time.maximumDeltaTime, a third of a second by default, so a long frame there runs
            // fewer steps.
            while (sFixedTime + Time.fixedDeltaTime <= sTime + 1e-9)
            {
                sFixedTime += Time.fixedDeltaTime;
                Time.time = (float)sFixedTime;
                Time.deltaTime = Time.fixedDeltaTime;
                SendAll("FixedUpdate", true);
                Resume(typeof(WaitForFixedUpdate));
            }
            Time.time = (float)sTime;
            Time.deltaTime = length;

            SendAll("Update", true);
            Resume(null);
            RunInvokes();
            SendAll("LateUpdate", true);
            Resume(typeof(WaitForEndOfFrame));
            Input.EndFrame();
            RunDestroys();

            if (sPendingScene != null)
            {
                string scene = sPendingScene;
                sPendingScene = null;
                Host.LoadScene(scene);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { mOwner = owner, mRoutine = routine };
            sCoroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.mRoutine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || c.mDone)
            {
                c.mDone = true;
                sCoroutines.Remove(c);
                return;
            }
            c.mWait = c.mRoutine.Current;
            c.mYieldFrame = sFrame;
            c.mYieldPhase = sPhase;
            if (c.mWait is WaitForSeconds w)
                c.mResumeAt = Time.time + (double)w.m_Seconds;
        }

        // Resumes the coroutines waiting for this point of the frame: a fixed step, the end of the
        // frame, or (kind null) the time after Update, for null, WaitForSeconds and WaitUntil.
        static void Resume(Type kind)
        {
            sPhase++;
            foreach (Coroutine c in sCoroutines.ToArray())
            {
                if (c.mDone)
                    continue;
                if (c.mOwner.mDestroyed)
                {
                    c.mDone = true;
                    sCoroutines.Remove(c);
                    continue;
                }
                bool ready;
                // Anything yielded that none of these cases name, a Coroutine or a nested
                // IEnumerator among them, counts as null here and resumes after Update on the next
                // frame. Unity instead waits until the yielded Coroutine or nested routine has
                // finished.
                if (kind != null)
                    ready = c.mWait != null && c.mWait.GetType() == kind && c.mYieldPhase < sPhase;
                else if (c.mWait is WaitForFixedUpdate || c.mWait is WaitForEndOfFrame || c.mYieldFrame >= sFrame)
                    ready = false;
                else if (c.mWait is WaitForSeconds)
                    ready = sTime + 1e-9 >= c.mResumeAt;
                else if (c.mWait is WaitUntil u)
                    ready = u.m_Predicate();
                else
                    ready = true;
                if (ready)
                    Step(c);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in sCoroutines.ToArray())
            {
                if (c.mOwner == (object)owner)
                {
                    c.mDone = true;
                    sCoroutines.Remove(c);
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string methodName, float time, float repeatRate)
        {
            MethodInfo m = FindMethod(target.GetType(), methodName, 0);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            sInvokes.Add(new InvokeEntry { Target = target, Method = m, Due = sTime + time, Rate = repeatRate });
        }

        internal static void CancelInvokes(MonoBehaviour target)
        {
            foreach (InvokeEntry e in sInvokes)
            {
                if (e.Target == (object)target)
                    e.Cancelled = true;
            }
            sInvokes.RemoveAll(e => e.Cancelled);
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in sInvokes.ToArray())
            {
                if (e.Cancelled || e.Due > sTime + 1e-9)
                    continue;
                if (e.Target.mDestroyed || e.Rate < 0f)
                {
                    e.Cancelled = true;
                    sInvokes.Remove(e);
                }
                else
                {
                    e.Due += e.Rate;
                }
                if (!e.Target.mDestroyed)
                    Call(e.Target, e.Method, null);
            }
        }

        internal static void ScheduleDestroy(Object obj, double due)
        {
            sDestroys.Add(new KeyValuePair<Object, double>(obj, due));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, double> d in sDestroys.ToArray())
            {
                if (d.Value <= sTime + 1e-9)
                {
                    sDestroys.Remove(d);
                    DestroyNow(d.Key);
                }
            }
        }

        // OnDisable and then OnDestroy for every behaviour that had them coming; a destroyed object
        // takes its children with it and leaves its parent.
        internal static void DestroyNow(Object obj)
        {
            if (obj.mDestroyed)
                return;
            GameObject go = obj as GameObject;
            List<GameObject> tree = (object)go != null ? Tree(go) : new List<GameObject>();
            var comps = new List<Component>();
            foreach (GameObject g in tree)
                comps.AddRange(g.mComponents);
            if (obj is Component single)
                comps.Add(single);
            foreach (Component c in comps)
            {
                if (c is MonoBehaviour mb && mb.mEnableCalled)
                {
                    mb.mEnableCalled = false;
                    Send(mb, "OnDisable");
                }
            }
            foreach (Component c in comps)
            {
                if (c is MonoBehaviour mb && mb.mAwoken)
                    Send(mb, "OnDestroy");
            }
            obj.mDestroyed = true;
            foreach (Component c in comps)
                c.mDestroyed = true;
            if (obj is Component component)
                component.gameObject.mComponents.Remove(component);
            if (tree.Count == 0)
                return;
            if (go.transform.mParent != null)
                go.transform.mParent.mChildren.Remove(go.transform);
            go.transform.mParent = null;
            foreach (GameObject g in tree)
            {
                g.mDestroyed = true;
                GameObject.sAll.Remove(g);
            }
        }
    }
}
