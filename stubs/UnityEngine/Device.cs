// Stand-in for the phone itself (Input, Screen, SystemInfo, device enums), with the state the host sets:
// network, GPS, gyroscope, the user's answer to permission requests, and pointer and key presses.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    // What the host sets about the phone.
    public static class Device
    {
        internal static LocationInfo location;

        public static bool internetOn = true;
        public static bool gpsPresent = true;
        public static bool gpsEnabled = true;
        public static Vector3 gyroRotationRate;
        public static Quaternion gyroAttitude = Quaternion.identity;
        // How the user answers a permission request.
        public static bool grantPermissions = true;

        // Application.internetReachability reads this.
        public static NetworkReachability internetReachability
        {
            get { return internetOn ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        public static void SetLocation(float latitude, float longitude, float accuracy)
        {
            location = new LocationInfo { latitude = latitude, longitude = longitude, horizontalAccuracy = accuracy, verticalAccuracy = accuracy };
        }
    }

    public struct LocationInfo
    {
        public float latitude { get; internal set; }
        public float longitude { get; internal set; }
        public float horizontalAccuracy { get; internal set; }
        public float verticalAccuracy { get; internal set; }
    }

    public enum LocationServiceStatus
    {
        Stopped = 0,
        Running = 2,
        Failed = 3
    }

    public class LocationService
    {
        public bool isEnabledByUser
        {
            get { return Device.gpsPresent && Device.gpsEnabled; }
        }

        public LocationServiceStatus status { get; private set; }

        // Fixes come only while the service runs.
        public LocationInfo lastData
        {
            get { return status == LocationServiceStatus.Running ? Device.location : default(LocationInfo); }
        }

        public void Start()
        {
            status = isEnabledByUser ? LocationServiceStatus.Running : LocationServiceStatus.Failed;
        }

        public void Stop()
        {
            status = LocationServiceStatus.Stopped;
        }
    }

    // Reads zero while disabled.
    public class Gyroscope
    {
        public bool enabled { get; set; }

        public Vector3 rotationRate
        {
            get { return enabled ? Device.gyroRotationRate : Vector3.zero; }
        }

        public Quaternion attitude
        {
            get { return enabled ? Device.gyroAttitude : Quaternion.identity; }
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        static readonly LocationService sLocation = new LocationService();
        static readonly Gyroscope sGyro = new Gyroscope();
        static readonly HashSet<KeyCode> sKeysUp = new HashSet<KeyCode>();
        static bool sMouseDown;
        static GameObject sPressed;

        public static Vector3 mousePosition { get; private set; }

        public static LocationService location
        {
            get { return sLocation; }
        }

        public static Gyroscope gyro
        {
            get { return sGyro; }
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && sMouseDown;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return sKeysUp.Contains(key);
        }

        // The finger goes down at position (screen pixels from the bottom-left). GetMouseButtonDown(0) is
        // true for the next frame. target is the UI object under the finger, as the UI raycast would find
        // it: OnPointerDown goes to the first object from it up its parents that handles it.
        public static void PressPointer(Vector2 position, GameObject target = null)
        {
            mousePosition = position;
            sMouseDown = true;
            sPressed = null;
            if (target != null)
                sPressed = Send<IPointerDownHandler>(target, h => h.OnPointerDown(new PointerEventData(position)));
        }

        // The finger comes up at position; OnPointerUp goes to the object that took OnPointerDown.
        public static void ReleasePointer(Vector2 position)
        {
            mousePosition = position;
            if (sPressed != null)
                Send<IPointerUpHandler>(sPressed, h => h.OnPointerUp(new PointerEventData(position)));
            sPressed = null;
        }

        // The key is pressed and released: GetKeyUp(key) is true for the next frame.
        public static void PressKey(KeyCode key)
        {
            sKeysUp.Add(key);
        }

        // Called by the loop at the end of each frame.
        internal static void EndFrame()
        {
            sMouseDown = false;
            sKeysUp.Clear();
        }

        static GameObject Send<T>(GameObject target, System.Action<T> call) where T : class
        {
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                bool handled = false;
                foreach (Component c in t.GetComponentsInChildren<Component>())
                {
                    T handler = c as T;
                    Behaviour b = c as Behaviour;
                    if (handler != null && c.gameObject == t.gameObject && (b == null || b.enabled))
                    {
                        call(handler);
                        handled = true;
                    }
                }
                if (handled) return t.gameObject;
            }
            return null;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1080; }
        }

        public static int height
        {
            get { return 1920; }
        }

        public static float dpi
        {
            get { return 480f; }
        }

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        public static bool supportsGyroscope
        {
            get { return true; }
        }

        public static bool supportsLocationService
        {
            get { return Device.gpsPresent; }
        }
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum SystemLanguage
    {
        English = 10,
        Russian = 30
    }

    public enum RuntimePlatform
    {
        Android = 11
    }

    public enum ApplicationSandboxType
    {
        Unknown = 0,
        SandboxBroken = 3
    }
}
