/*
 * Bridges Unity code to a Java class that handles Android runtime permissions. A single component,
 * reached through Instance, calls static methods of that class through a lazily created
 * AndroidJavaClass. AskForPermission passes along the GameObject name and method name that the
 * result is meant to reach. OnRequestPermissionsResult strips the prefix from the result and
 * raises OnPermissionGranted or OnPermissionDenied. Subscribers must attach before asking.
 */
using UnityEngine;

namespace Dordevel
{
    public class PermissionsChecker : MonoBehaviour
    {
        /// <summary>
        /// AskForPermission sends this name as the callback target, so Instance renames any
        /// component it finds to match.
        /// </summary>
        private const string CALLBACK_GAME_OBJECT_NAME = "PermissionsChecker";
        private const string CALLBACK_METHOD_NAME = "OnRequestPermissionsResult";

        public delegate void OnPermissionGrantedDelegate(string permission);
        public delegate void OnPermissionDeniedDelegate(string permission);

        public OnPermissionGrantedDelegate OnPermissionGranted;
        public OnPermissionDeniedDelegate OnPermissionDenied;

        private const string PERMISSION_GRANTED = "granted";
        private const string PERMISSION_DENIED = "denied";

        private static PermissionsChecker _instance;
        private AndroidJavaClass _permissionsWrapper;

        public static PermissionsChecker Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Reuses a component already in the scene before creating a new one.
                    _instance = FindObjectOfType<PermissionsChecker>();
                    if (_instance != null)
                    {
                        _instance.gameObject.name = CALLBACK_GAME_OBJECT_NAME;
                    }
                }
                if (_instance == null)
                {
                    GameObject gmObject = new GameObject(CALLBACK_GAME_OBJECT_NAME);
                    _instance = gmObject.AddComponent<PermissionsChecker>();
                }
                return _instance;
            }
        }

        void Awake()
        {
            // A second copy destroys itself, while the surviving one persists across scene loads
            // so callbacks keep a target.
            if (Instance != this)
            {
                GameObject.Destroy(gameObject);
            }
            else
            {
                DontDestroyOnLoad(gameObject);
            }
        }

        public bool CheckPermission(string permission)
        {
            return GetWrapper().CallStatic<bool>("checkPermission", permission);
        }

        public bool ShouldShowPermissionRationale(string permission)
        {
            return GetWrapper().CallStatic<bool>("shouldShowPermissionRationale", permission);
        }

        public void AskForPermission(string permission)
        {
            GetWrapper().CallStatic("askForPermission", permission, CALLBACK_GAME_OBJECT_NAME, CALLBACK_METHOD_NAME);
        }

        private AndroidJavaClass GetWrapper()
        {
            if (_permissionsWrapper == null)
            {
                _permissionsWrapper = new AndroidJavaClass("com.dordevel.wrapper.permissions.PermissionsChecker");
            }
            return _permissionsWrapper;
        }

        public void OnRequestPermissionsResult(string result)
        {
            // A result such as "grantedandroid.permission.CAMERA" starts with the prefix, so
            // Substring(7) passes "android.permission.CAMERA" to the handlers; any other result
            // counts as denied.
            if (result.StartsWith(PERMISSION_GRANTED))
            {
                if (OnPermissionGranted!=null)
                {
                    OnPermissionGranted(result.Substring(PERMISSION_GRANTED.Length));
                }
            }
            else
            {
                if (OnPermissionDenied != null)
                {
                    OnPermissionDenied(result.Substring(PERMISSION_DENIED.Length));
                }
            }
        }
    }
}
