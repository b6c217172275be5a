// Stand-in for the Unity engine's player itself: the entry points through which the host program or a
// test plays the engine's part (data folder, scene and prefab builders, loading scenes, running frames,
// pausing and quitting the application).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
        internal static readonly List<string> sSceneOrder = new List<string>();

        // Simulated seconds per frame.
        public static float FrameLength { get; set; } = 1f / 30f;

        public static bool IsQuitting { get; private set; }

        // URLs passed to Application.OpenURL, in order.
        public static readonly List<string> OpenedUrls = new List<string>();

        // Starts over: everything destroyed, no scenes or prefabs registered, time 0, the data folder
        // set (and created) and PlayerPrefs read from it.
        public static void Reset(string dataPath)
        {
            Loop.Reset();
            sScenes.Clear();
            sSceneOrder.Clear();
            SceneManager.sActive = new Scene("", -1);
            Resources.Reset();
            OpenedUrls.Clear();
            IsQuitting = false;
            Directory.CreateDirectory(dataPath);
            Application.persistentDataPath = dataPath;
            PlayerPrefs.Load();
        }

        // The builder creates the scene's root objects; its index is its build index.
        public static void RegisterScene(string name, Action builder)
        {
            if (!sScenes.ContainsKey(name))
                sSceneOrder.Add(name);
            sScenes[name] = builder;
        }

        // The builder creates the prefab's root object the first time Resources.Load asks for the path.
        public static void RegisterPrefab(string path, Func<GameObject> builder)
        {
            Resources.Register(path, builder);
        }

        // Loads the scene now: everything not kept with DontDestroyOnLoad is destroyed, the builder
        // runs, empty fields are filled, then the new objects get Awake and OnEnable.
        public static void LoadScene(string name)
        {
            if (!sScenes.TryGetValue(name, out Action builder))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            foreach (GameObject go in GameObject.sAll.ToArray())
            {
                if (go.transform.parent == null && !go.mDontDestroy)
                    Loop.DestroyNow(go);
            }
            SceneManager.sActive = new Scene(name, sSceneOrder.IndexOf(name));
            Build.RunScene(builder);
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !IsQuitting; i++)
                Loop.Frame(FrameLength);
        }

        // Runs frames until that much simulated time has passed or the application quits.
        public static void RunFor(float seconds)
        {
            double end = Loop.Now + seconds;
            while (Loop.Now + 1e-6 < end && !IsQuitting)
                Loop.Frame(FrameLength);
        }

        // The application goes to the background (true) or comes back (false).
        public static void Pause(bool paused)
        {
            Loop.SendToLive("OnApplicationPause", paused);
        }

        // OnApplicationQuit for every live behaviour, then PlayerPrefs are written; the run loop ends.
        public static void Quit()
        {
            if (IsQuitting)
                return;
            IsQuitting = true;
            Loop.SendToLive("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }
}
