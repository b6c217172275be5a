// Stand-in for the Unity engine's UnityEngine.SceneManagement: scenes are built by the builders the host
// registered (Host.RegisterScene).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        internal static Scene sActive = new Scene("", -1);

        public static Scene GetActiveScene()
        {
            return sActive;
        }

        // As in Unity, the load is carried out at the end of the current frame.
        public static void LoadScene(string sceneName)
        {
            Loop.sPendingScene = sceneName;
        }
    }
}
