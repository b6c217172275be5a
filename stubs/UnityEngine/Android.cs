// Stand-in for the phone's Java side behind AndroidJavaClass/AndroidJavaObject: a plain unrooted phone with no
// other apps. It answers the Java calls the scripts make; any other call fails as a missing Java method would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message)
        {
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        // The app's signing certificate on this phone, in hex as Signature.toCharsString gives it.
        // StaticData.sig is Base64, so the signature check never matches it.
        const string Certificate = "3082016a3082011fa0030201020204";

        // Permissions the user has granted to the app.
        static readonly HashSet<string> sGranted = new HashSet<string>();

        readonly string mClass;
        readonly object[] mArgs;

        public AndroidJavaObject(string className, params object[] args)
        {
            mClass = className;
            mArgs = args;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)Answer(methodName, args);
        }

        public void Call(string methodName, params object[] args)
        {
            Answer(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)Answer(methodName, args);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Answer(methodName, args);
        }

        public T Get<T>(string fieldName)
        {
            return (T)Answer(fieldName, null);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)Answer(fieldName, null);
        }

        /// <summary>
        /// Nothing is held, so this does nothing; Unity's AndroidJavaObject releases its reference
        /// to the Java object here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Calls, static calls and field reads all go through one switch keyed by class and member
        /// name, so argument types and counts are never checked; Unity instead looks up the Java
        /// member by its signature.
        /// </summary>
        object Answer(string member, object[] args)
        {
            switch (mClass + "." + member)
            {
                case "com.stericson.RootTools.RootTools.isRootAvailable":
                    return false;
                case "jp.co.garbero.app.unity_root_check.UnityRootCheck.isRooted":
                    UnitySendMessage((string)args[0], "OnCallBack", "NotRooted");
                    return null;
                case "com.dordevel.unitylocationlibrary.GPSManager.checkGPSStatus":
                    return Device.gpsPresent && Device.gpsEnabled ? 0 : 1; // GPS_READY : GPS_NOT_ENABLED
                case "com.dordevel.wrapper.permissions.PermissionsChecker.checkPermission":
                    return sGranted.Contains((string)args[0]);
                case "com.dordevel.wrapper.permissions.PermissionsChecker.askForPermission":
                    string permission = (string)args[0];
                    if (Device.grantPermissions) sGranted.Add(permission);
                    UnitySendMessage((string)args[1], (string)args[2], (Device.grantPermissions ? "granted" : "denied") + permission);
                    return null;
                case "com.unity3d.player.UnityPlayer.currentActivity":
                    // Each read of currentActivity gives a new object, while Unity hands back a
                    // reference to the same running activity.
                    return new AndroidJavaObject("android.app.Activity");
                case "android.app.Activity.startActivity":
                    // The phone opens the settings screen that the intent (its action) names.
                    Debug.Log("startActivity: " + ((AndroidJavaObject)args[0]).mArgs[0]);
                    return null;
                case "android.app.Activity.getPackageManager":
                    return new AndroidJavaObject("android.content.pm.PackageManager");
                case "android.app.Activity.getPackageName":
                    return Application.identifier;
                case "android.content.pm.PackageManager.getLaunchIntentForPackage":
                    return (string)args[0] == Application.identifier ? new AndroidJavaObject("android.content.Intent") : null;
                case "android.content.pm.PackageManager.getPackageInfo":
                    if ((string)args[0] != Application.identifier)
                        throw new AndroidJavaException("android.content.pm.PackageManager$NameNotFoundException: " + args[0]);
                    return new AndroidJavaObject("android.content.pm.PackageInfo");
                case "android.content.pm.PackageInfo.signatures":
                    return new[] { new AndroidJavaObject("android.content.pm.Signature") };
                case "android.content.pm.Signature.toCharsString":
                    return Certificate;
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: " + mClass + "." + member);
        }

        // The Java side's UnitySendMessage: calls the method on the named active GameObject.
        static void UnitySendMessage(string objectName, string methodName, string message)
        {
            GameObject target = GameObject.Find(objectName);
            if (target == null)
                Debug.LogError("SendMessage: object " + objectName + " not found!");
            else
                target.SendMessage(methodName, message);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
