// Stand-in for the Unity engine's Debug: messages go to standard output; nothing is drawn.
using System;

namespace UnityEngine
{
    public class Debug
    {
        // A player build, not a development build.
        public static bool isDebugBuild { get { return false; } }

        public static void Log(object message) { Console.WriteLine(message != null ? message.ToString() : "Null"); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Log(message); }
        public static void LogWarning(object message, Object context) { Log(message); }
        public static void LogError(object message) { Log(message); }
        public static void LogError(object message, Object context) { Log(message); }
        public static void LogException(Exception exception) { Log(exception); }

        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
    }
}
