// Stand-in for the Unity engine's Application: the app's folders, the phone's language and network,
// opening URLs (logged) and quitting (Host.Quit).
using System;
using System.IO;

namespace UnityEngine
{
    public class Application
    {
        // The folder the host set with Host.Reset; a later launch with the same folder finds what was saved.
        public static string persistentDataPath { get; internal set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        // The installed game's own folder.
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); } }

        // The phone's language; the host sets it.
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static NetworkReachability internetReachability { get { return Device.internetReachability; } }

        // The app's package name (Unity's default for a project without one set).
        public static string identifier { get { return "com.DefaultCompany.Game"; } }

        // The app's name (a plain placeholder).
        public static string productName { get { return "Game"; } }

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        // Sandboxing is a desktop notion; on the phone it is unknown.
        public static ApplicationSandboxType sandboxType { get { return ApplicationSandboxType.Unknown; } }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
            Host.OpenedUrls.Add(url);
        }

        public static void Quit()
        {
            Host.Quit();
        }
    }
}
