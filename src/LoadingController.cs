/*
 * Boots the app and shows the splash screen before the map scene. Awake loads static data,
 * optionally wipes saved progress, picks Russian or English from the system language, keeps the
 * screen awake and makes this object survive scene loads. Start initializes the notification,
 * stock and timer managers, logs whether the device has a gyroscope, sets up Parse and the cloud
 * battle data, and may initialize the ad SDK. The WaitForLoading coroutine then cycles the splash
 * panels and loads the "map" scene. On quit, the time of last play is saved along with the rest of
 * the data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Parse;
using System;

public class LoadingController : MonoBehaviour
{
    /// <summary>
    /// WaitForLoading reads indices 0 through 27, so this array needs at least 28 slots; null slots
    /// are skipped.
    /// </summary>
    [SerializeField]
    private GameObject[] anims;
    [SerializeField]
    private bool clearSettings;
    [SerializeField]
    private GameObject splash3;
    [SerializeField]
    private GameObject animConteyner_1;
    [SerializeField]
    private GameObject animConteyner_2;
    [SerializeField]
    private GameObject animConteyner_3;

    [SerializeField]
    [Header("Splash")]
    GameObject splash1;
    [SerializeField]
    GameObject splash2;

    private void Awake()
    {
        StaticData.Init();
        if (clearSettings)
        {
            ClearSettings();
        }

        Localizator.activeLanguage = (Application.systemLanguage == SystemLanguage.Russian) ? Language.RU : Language.EN;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Because this object outlives the scene change, its OnApplicationQuit still saves data
        // after the map scene is loaded.
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {

        // The serialized splash1 and splash2 are overwritten here by the first two children of the
        // object named "Panel".
        splash1 = GameObject.Find("Panel").transform.GetChild(0).gameObject;
        splash2 = GameObject.Find("Panel").transform.GetChild(1).gameObject;

        NotificationManager.GetInstance().Init();
        StockManager.GetInstance().Init();
        BaseTimerManager.GetInstance().RemoveAllTimers();
        BaseTimerManager.GetInstance().Run();

        // Clearing first means only one loading countdown is ever running.
        StopAllCoroutines();
        StartCoroutine(WaitForLoading(_define.splashScreenTimer));

        Analytics.LogEvent(_define.gyroExists, new Dictionary<string, object>
        {
            { _define.gyroExists, SystemInfo.supportsGyroscope }
        });

        // Only InvalidOperationException is caught and logged here; any other exception propagates
        // out of Start.
        try
        {
            var parse = new GameObject("ParseInitializeBehavior").AddComponent<ParseInitializeBehaviour>();
            parse.applicationID = "YOUR_PARSE_APPLICATION_ID";
            parse.dotnetKey = "YOUR_PARSE_DOTNET_KEY";
            CloudBattleDataKeeper.Init();
        } catch(InvalidOperationException ex)
        {
            Debug.Log(ex.Message);
        }
        // With ads unavailable, the SDK is initialized with both flags false. With ads available,
        // it is initialized only after the tutorial and comic are done; otherwise
        // MapComicsController.CloseComics handles ad setup once the comic closes.
        if (StaticData.availableAd == false)
        {
            Dordevel.Dordevel.getInstance().Init(false, false);
            StaticData.isBannerRequested = false;
        }
        else
        if (StaticData.tutorial == false && StaticData.isComicsShown == true )
        {
            Dordevel.Dordevel.getInstance().Init(true, true);
            StaticData.isBannerRequested = true;
        }
    }

    private void ClearSettings()
    {
        PlayerPrefs.DeleteAll();
        Serializator.RemoveProgress();
    }

    private void OnApplicationQuit()
    {
        StaticData.gameInfo.lastTimePlayed = ConnectionManager.GetTime();
        StaticData.SaveData();
        Analytics.LogEvent(_define.endSessionKey, new Dictionary<string, object>()
        {
            { _define.endSessionKey, true }
        });
    }

    void LoadNextScene()
    {
        StopAllCoroutines();
        // The session count goes up once per load of the map scene.
        StaticData.sessionCount++;
        SceneManager.LoadScene("map");
    }

    IEnumerator WaitForLoading(int time)
    {
        if (StaticData.tutorial == false)
        {
            splash3.transform.GetChild(0).GetComponent<Image>().SetNativeSize();

            // Random.Range with ints excludes its upper bound, so the three picks come from 0–8,
            // 9–18 and 19–27, one prefab for each container.
            int n1 = UnityEngine.Random.Range(0, 9);
            int n2 = UnityEngine.Random.Range(9, 19);
            int n3 = UnityEngine.Random.Range(19,28);
            if (anims[n1] != null)
            {
              Instantiate(anims[n1], animConteyner_1.transform , false);

            }
            if (anims[n2] != null)
            {
               Instantiate(anims[n2], animConteyner_2.transform, false);

            }
            if (anims[n3] != null)
            {
               Instantiate(anims[n3], animConteyner_3.transform, false);
            }
        }
        // The counter is tested before it is incremented, so the loop waits time steps before
        // loading. For example, with time = 3 the counter goes 1, 2, 3 across three waits, and on
        // the fourth pass 3 >= 3 loads the scene.
        int _counter = 0;
        Debug.Log("counter " + _counter);
        Debug.Log("time " + time);
        if (StaticData.tutorial)
        {
            splash1.SetActive(true);
            splash2.SetActive(false);
            splash3.SetActive(false);
        }
        else
        {
            splash1.SetActive(false);
            splash2.SetActive(false);
            splash3.SetActive(true);
        }

        while (true)
        {
            if (_counter++ >= time)
            {
                LoadNextScene();
                break;
              
            }
           
            // From the second step on, the tutorial swaps splash1 for splash2; outside the
            // tutorial, splash3 is simply set again.
            if (_counter >= 2)
            {
                if (StaticData.tutorial)
                {
                    splash1.SetActive(false);
                    splash2.SetActive(true);
                    splash3.SetActive(false);
                }
                else
                {
                    splash1.SetActive(false);
                    splash2.SetActive(false);
                    splash3.SetActive(true);
                }
            }
            yield return new WaitForSeconds(_define.timeStep);

        }
    }
}
