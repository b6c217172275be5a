/*
 * Controls the main menu as a single instance. Awake asks an Android Java class whether root is
 * available and checks the application sandbox type. Either result activates popupRoot, and
 * RootQuit closes the app. OnPlayGame requires GPS hardware, then both internet and GPS turned on,
 * before loading a scene. CheckConnectionState stores the two flags that OpenConnectionSettings
 * reads later. checkSignature compares the package's first signature with a stored value and quits
 * on mismatch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

namespace Menu
{
    public class MenuController : MonoBehaviour
    {
        private static MenuController _instance;
        bool isInternetConnected;
        bool isGPSConnected;
        public GameObject popupRoot;

        private void Awake()
        {
            if (_instance == null)
            {
                _instance = this;
            }
            else
            {
                Destroy(this.gameObject);
            }
            // These checks run even on a duplicate instance, because Destroy takes effect only at
            // the end of the frame.
            AndroidJavaObject ajo = new AndroidJavaObject("com.stericson.RootTools.RootTools");
            bool root = ajo.CallStatic<bool>("isRootAvailable");
            UnityEngine.Debug.Log(root);
            // Both checks only activate the popup; the app is closed only when RootQuit or another
            // quit path is called.
            if (root)
                popupRoot.SetActive(true);
            UnityEngine.Debug.Log(Application.sandboxType.ToString());
            if (Application.sandboxType == ApplicationSandboxType.SandboxBroken)
                popupRoot.SetActive(true);
        }


        public static MenuController GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Returns true when the package manager gives a launch intent for bundleID. A Java
        /// exception is logged and, with the intent still null, returns false.
        /// </summary>
        private bool checkLuckyPatcher(string bundleID)
        {
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject pkManager = activity.Call<AndroidJavaObject>("getPackageManager");

            UnityEngine.Debug.Log(" ********LaunchOtherApp ");
            AndroidJavaObject launchIntent = null;
            try
            {
                launchIntent = pkManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("exception" + e.Message);
            }
            if (launchIntent == null)
                return false;
            return true;
        }

        private void ShowPopup()
        {

        }

        internal void OnPlayGame()
        {
            // Missing GPS hardware shows its own dialog before any connection check, and play
            // stops there.
            if (!ConnectionManager.HasGPS())
            {
                MenuViewController.GetInstance().ShowDontHaveGPSDialog(_define.dontHaveGPS);
                return;
            }

            if (CheckConnectionState())
            {
                // Both branches add one, so every play that passes the checks raises the counter
                // whatever the level.
                if (Player.Instance.GetInfo().level < 3)
                {
                    StaticData.mapBannerCounter++;
                }
                else
                {
                    StaticData.mapBannerCounter++;
                }
                // Every third counted play outside the tutorial shows an ad: counts 1 and 2 skip
                // it, 3 shows it.
                if ((StaticData.mapBannerCounter % 3 == 0) && !StaticData.tutorial) Dordevel.Dordevel.getInstance().Show();

                if (StaticData.tutorial)
                    SceneManager.LoadScene("tutorialScene");
                else
                    SceneManager.LoadScene("Map");
            }
        }

        internal void OnMoreGames()
        {
            SocialController.GetInstance().GoToCompanyAccountPage();
        }

        private void OnBackClick()
        {
            Application.Quit();
        }

        internal void TurnOnOffSound(bool enable)
        {
            StaticData.Sound = enable ? 1 : 0;
        }

        /// <summary>
        /// Both states are stored in fields for OpenConnectionSettings. Each failing combination
        /// shows its own localized dialog and logs an event, but only when the menu view exists.
        /// Any state other than both on returns false.
        /// </summary>
        private bool CheckConnectionState()
        {

            isInternetConnected = ConnectionManager.CheckInternetConnection();
            isGPSConnected = ConnectionManager.CheckGPS();
            if (isInternetConnected && isGPSConnected)
                return true;
            else if (!isInternetConnected && !isGPSConnected)
            {
                if (MenuViewController.GetInstance() != null)
                {
                    MenuViewController.GetInstance().ShowNoConnectionDialog(_define.notAvailableGPSAndInternet);
                    // When both are off, the logged event is the same one used when only GPS is
                    // off.
                    Analytics.LogEvent(_define.noGPSWindowShowed, null);
                }
                return false;
            }
            else if (!isInternetConnected)
            {
                if (MenuViewController.GetInstance() != null)
                {
                    MenuViewController.GetInstance().ShowNoConnectionDialog(_define.notAvailableInternet);
                    Analytics.LogEvent(_define.noinetrnetWindowShowed, null);
                }
                return false;
            }
            else if (!isGPSConnected)
            {
                if (MenuViewController.GetInstance() != null)
                {
                    MenuViewController.GetInstance().ShowNoConnectionDialog(_define.notAvailableGPS);
                    Analytics.LogEvent(_define.noGPSWindowShowed, null);
                }
                return false;
            }
            else
                return false;
        }

        public void RootQuit()
        {
            Application.Quit();
        }

        public void OpenConnectionSettings()
        {
            // The flags come from the last CheckConnectionState. Internet is checked first, so
            // with both off only internet settings are opened.
            if (!isInternetConnected)
            {
                ConnectionManager.TryEnableInternet();
                Analytics.LogEvent(_define.tryInternetEnable, null);
            }

            else if (!isGPSConnected)
            {
                ConnectionManager.TryEnableGPS();
                Analytics.LogEvent(_define.tryGPSEnable, null);
            }
        }

        public void checkSignature()
        {


            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject pkManager = activity.Call<AndroidJavaObject>("getPackageManager");
            String bundleID = activity.Call<String>("getPackageName");
            // This value is passed as the flags argument of getPackageInfo, and the signatures
            // array is read from the returned info.
            int costant = 64;

            AndroidJavaObject pkInfo = pkManager.Call<AndroidJavaObject>("getPackageInfo", bundleID, costant);
            AndroidJavaObject[] signature = pkInfo.Get<AndroidJavaObject[]>("signatures");

            // Only the first signature is compared, in its character-string form, with
            // StaticData.sig; any difference quits the app.
            if (signature[0].Call<String>("toCharsString") != StaticData.sig)
                Application.Quit();
        }

    }
}
