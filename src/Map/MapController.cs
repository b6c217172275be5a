/*
 * Runs the map scene. Start either opens the tutorial comic or performs normal loading, which
 * subscribes to world initialization, the player's tile and activation events, and the end of the
 * tutorial. Run, called when the map scene is activated, initializes the world or resumes it,
 * starts the tutorial and the object generator, may show the level-up window and starts a loop
 * that moves the player every half second. Once the world is ready, LoadMap places the player and
 * generates objects for the center tile; later tile changes regenerate those objects and refresh
 * the paw markers on cats. It also leaves for the menu, battle and match-3 scenes, showing an ad
 * on every third battle or match-3 opening.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Spine.Unity;
using System.Text;
using Parse;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;
using Object = System.Object;

namespace Map
{
    public class MapController : MonoBehaviour
    {
        private static MapController _instance;
        private Transform targetToPaw;

        private Dictionary<GameObject, Transform> AnimatingCatsPaws;
        [SerializeField]
        GameObject tutormap;
        [SerializeField]
        private AnimatedPlayer player;
        [SerializeField]
        private GameObject TutorMapSprite;
        [SerializeField]
        private TrackerCamera playerCamera;

        public GameObject paw;
        private GameObject pawGO;

        public float border = 0;
        public Vector2 pos;

        /// <summary>
        /// Added to both x and z when placing a reward cat, putting it diagonally away from the
        /// player.
        /// </summary>
        private float mOffset = 35f;

        private new Bounds mCurrentTileBounds;
        private bool isInternetConnected = false;
        private bool isGPSConnected = false;

        public GameObject NotLoadingMapPopup;


        private void Awake()
        {
            AnimatingCatsPaws = new Dictionary<GameObject, Transform>();
            if (_instance == null)
            {
                _instance = this;
            }
            else
            {
                Destroy(gameObject);
            }
        }

        private void Start()
        {
            if (StaticData.tutorial)
            {
                TutorMapSprite.gameObject.SetActive(true);
                UIController.GetInstance().ShowComicsPanel();
                MapViewController.GetInstance().Init();
            }
            else
            {
                // With no name set, the value from GetUniqueID is passed to
                // OnChoosePlayerSexButtonClick.
                if ((!StaticData.isPlayerNamed)&&(Player.Instance.GetInfo().name == String.Empty))
                {
                    MapViewController.GetInstance().OnChoosePlayerSexButtonClick(GetUniqueID());   
                }
                LoadMapNormally();
            }
        }

        /// <summary>
        /// Builds a candidate id from the language, the platform, hex seconds counted from the base
        /// moment below, hex Time.time in millionths and a random hex number. For example, 255
        /// seconds becomes "FF". The candidate is kept only on the first call; after that the value
        /// stored under "ID" is returned and the new string is discarded.
        /// </summary>
        public static string GetUniqueID()
        {
            string key = "ID";
            var random = new System.Random();
            DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
            double timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;

            String uniqueID = Application.systemLanguage +
                              "-" + Application.platform +
                              "-" + string.Format("{0:X}", Convert.ToInt32(timestamp)) +
                              "-" + string.Format("{0:X}", Convert.ToInt64(Time.time * 1000000)) +
                              "-" + string.Format("{0:X}", random.Next(1000000000));
            Debug.Log("Generated Unique ID: " + uniqueID);
            if (PlayerPrefs.HasKey(key))
            {
                uniqueID = PlayerPrefs.GetString(key);
            }
            else
            {
                PlayerPrefs.SetString(key, uniqueID);
                PlayerPrefs.Save();
            }
            return uniqueID;
        }

        public void LoadMapNormally()
        {
            tutormap.gameObject.SetActive(false);
            Debug.Log("MapLoadingProcess");
            // The handler is added before World is null-checked, and each call adds LoadMap once
            // more.
            World.GetInstance().OnInited += LoadMap;

            // When the world is already initialized, its player replaces the serialized one, so
            // the handlers below attach to that player.
            if (World.GetInstance() != null && World.GetInstance().isInited)
            {
                player = World.GetInstance().GetPlayer();
            }

            player.OnTileChanged += ChangePlayerPosition;
            player.OnTileNotFounded += ReloadMap;
            // Each time the player becomes active, the tutorial's map part is shown and any
            // pending notification reward is paid out.
            player.OnSetActive += () =>
            {
                TutorialManager.GetInstance().ShowMapPart();
                CheckOutNotificationReward();
            };

            playerCamera.SetTarget(player.GetTransform());

            TutorialManager.GetInstance().OnEnded += PlacePlayerToMap;

            MapViewController.GetInstance().Init();

            // The popup only warns; the loading steps above have already run.
            if (!ConnectionManager.CheckConnectionToMapServer())
            {
                NotLoadingMapPopup.SetActive(true);
            }
        }

        private void OnBackClick()
        {
            if (World.GetInstance().isInited)
            {
            }
        }

        private void OnApplicationPause(bool paused)
        {
            // Pausing pauses the timers outside the tutorial; resuming only calls
            // MapViewController.Resume here.
            if (paused)
            {
                Stop();
                return;
            }

            MapViewController.GetInstance().Resume();
        }

        private void OnApplicationQuit()
        {
            Stop();
        }

        public void Run()
        {
            // Every Run logs a map-view analytics event.
            GameAnalyticsManager.GetInstance().State = GameState.MAP_VIEW;

            // On the first run the world is initialized with the player and a loading dialog is
            // shown; World.OnInited then calls LoadMap, which was subscribed in LoadMapNormally.
            if (World.GetInstance().isInited == false)
            {
                Debug.Log("world need initialization");
                MapViewController.GetInstance().ShowPlayerUI(false);
                World.GetInstance().Init(player);
                MapViewController.GetInstance().ShowLoadingDialog();
            }
            else
            {
                Debug.Log("world already inited");

                if (StaticData.tutorial == false)
                {
                    MapViewController.GetInstance().ShowPlayerUI(true);
                }
                MapViewController.GetInstance().Init();
                MapViewController.GetInstance().Resume();
            }

            if (StaticData.tutorial)
            {
                Debug.Log("tutmanagerrun!!!!!!!!!!!!!!!!!!!!");
                TutorialManager.GetInstance().Run();
            }
            ObjectGenerator.GetInstance().Run();
            MapViewController.GetInstance().UpdatePlayerInfo();

            // The level-up window shows at level 9, 13 and at 17, 22, 27 and so on (12 plus
            // multiples of 5).
            if (StaticData.levelUp)
            {
                if (Player.Instance.GetInfo().level>8)
                {
                    if (Player.Instance.GetInfo().level > 12 && (Player.Instance.GetInfo().level - 12) % 5 == 0)
                    {
                        UIController.GetInstance().ShowLvlUpWindow();
                    }
                    if (Player.Instance.GetInfo().level == 9 || Player.Instance.GetInfo().level == 13)
                    {
                        UIController.GetInstance().ShowLvlUpWindow();
                    }
                        
                }
                // The flag is cleared whether or not a window was shown, so each level-up is
                // checked on one Run only.
                StaticData.levelUp = false;
            }

            if (StaticData.tutorial == false)
            {
                // Stopping first keeps a single UpdatePlayerPosition loop alive across repeated
                // Runs.
                StopAllCoroutines();
                StartCoroutine(UpdatePlayerPosition());
            }

        }

        /// <summary>
        /// Called through World.OnInited once the world is ready.
        /// </summary>
        public void LoadMap()
        {
            MapViewController.GetInstance().HideLoadingWindow();

            PlacePlayerToMap();

            if (StaticData.tutorial == true)
            {
                MapViewController.GetInstance().ShowPlayerUI(false);

                TutorialManager.GetInstance().LoadState();
                TutorialManager.GetInstance().Run();
            }
            else
            {
                if (Player.Instance.GetInfo().sex == PlayerSex.NONE)
                {
                    UIController.GetInstance().ShowChoosePlayerSexWindow(true, false);
                }
                MapViewController.GetInstance().UpdatePlayerInfo();
                MapViewController.GetInstance().Resume();
            }
        }

        /// <summary>
        /// Called through the player's OnTileNotFounded; LoadMap is expected to run again once the
        /// world reports it is initialized.
        /// </summary>
        public void ReloadMap()
        {
            World.GetInstance().ReloadMap();
            MapViewController.GetInstance().ShowLoadingDialog();
        }

        public void Stop()
        {
            // Inside the tutorial the timers are not paused.
            if (StaticData.tutorial == false)
            {
                BaseTimerManager.GetInstance().Pause();
            }
        }

        public static MapController GetInstance()
        {
            return _instance;
        }

        private void SetPlayerPosition()
        {
            // Skipped until the world is ready, because the position is derived from it.
            if (!World.GetInstance().isInited)
            {
                 return;
            }

            Vector2 playerPos = World.GetInstance().CalculateNewPlayerPos();
            // The Vector2 maps x to world x and y to world z, while the player's height is kept.
            player.GetTransform().position = new Vector3(playerPos.x, player.GetTransform().position.y, playerPos.y);
            player.CheckPosition();
            player.SetActive();
        }

        private void PlacePlayerToMap()
        {
            MapViewController.GetInstance().Init();

            // The loop is started only on an active GameObject, since Unity cannot start a
            // coroutine on an inactive one.
            if (StaticData.tutorial == false && this.gameObject.activeSelf)
            {
                MapViewController.GetInstance().ShowPlayerUI(true);
                StopAllCoroutines();
                StartCoroutine(UpdatePlayerPosition());
            }
            else if (StaticData.tutorial == true)
            {
                // In the tutorial the player is placed once, without the CheckPosition call used
                // by SetPlayerPosition.
                Vector2 playerPos = World.GetInstance().CalculateNewPlayerPos();
                player.GetTransform().position = new Vector3(playerPos.x, player.GetTransform().position.y, playerPos.y);
                player.SetActive();
            }

            ObjectGenerator.GetInstance().Generate(World.GetInstance().GetCenterTile().GetInfo().TileTms);
            UpdateCatPaws();
        }

        public void UpdateCatPaws()
        {
            // On each Cat-tagged object, child 1 (the paw) is shown with a flip callback when
            // child 0 is inactive, and hidden otherwise.
            GameObject[] cats = GameObject.FindGameObjectsWithTag("Cat");
            for (int i = 0; i < cats.Length; i++)
            {
                if (!cats[i].transform.GetChild(0).gameObject.activeSelf)
                {
                    cats[i].transform.GetChild(1).gameObject.SetActive(true);

                    SetPawCallBack(cats[i].transform.GetChild(1).gameObject);
                }
                else
                    cats[i].transform.GetChild(1).gameObject.SetActive(false);
            }
        }

        void SetPawCallBack(GameObject go)
        {
            // Gives each paw a random yaw between 0 and 360 degrees.
            go.transform.eulerAngles = new Vector3(go.transform.eulerAngles.x, UnityEngine.Random.Range(0, 360.0f), go.transform.eulerAngles.z);
            go.GetComponent<SkeletonAnimation>().state.Complete += delegate (Spine.TrackEntry trackEntry)
            {
                // The callback can outlive the paw object, so a destroyed object is skipped.
                if (go != null)
                {
                    if (go.GetComponent<SkeletonAnimation>().Skeleton.FlipY)
                    {
                        go.GetComponent<SkeletonAnimation>().Skeleton.FlipY = false;
                    }
                    else
                    {
                        go.GetComponent<SkeletonAnimation>().Skeleton.FlipY = true;
                    }
                }
            };
        }

        /// <summary>
        /// Returns true only when the point is in front of Camera.main and strictly inside the 0–1
        /// viewport on both axes; it returns false whenever the player camera's object is inactive.
        /// </summary>
        bool checkInCamera(Transform tr)
        {
            if (!playerCamera.gameObject.activeSelf)
            {
                return false;
            }
            Vector3 screenPoint = Camera.main.WorldToViewportPoint(tr.position);
            bool onScreen = screenPoint.z > 0 && screenPoint.x > 0 && screenPoint.x < 1 && screenPoint.y > 0 && screenPoint.y < 1;
            Debug.Log(onScreen);

            return onScreen;
        }
        /// <summary>
        /// Handler for the player's tile change: it refreshes the tiles, regenerates objects for
        /// the new center tile and updates the paws.
        /// </summary>
        private void ChangePlayerPosition()
        {
            World.GetInstance().UpdateTiles();
            ObjectGenerator.GetInstance().Generate(World.GetInstance().GetCenterTile().GetInfo().TileTms);
            UpdateCatPaws();
        }

        void CheckOutNotificationReward()
        {
            if (StaticData.isRewarded)
            {
                // The reward is cleared before anything is spawned, so it is used up even in the
                // tutorial, where no cat appears. For example, a player at x 100, z 200 gets the
                // cat at (135, 235).
                StaticData.isRewarded = false;

                if (StaticData.tutorial == false)
                {
                    Vector2 playerPos = new Vector2(player.GetTransform().position.x + mOffset, player.GetTransform().position.z + mOffset);
                    ObjectGenerator.GetInstance().GenerateCatAtPos((Rarity)StaticData.currReward, playerPos);
                }
            }
        }

        internal void CheckOutLureForCats()
        {
            // Outside the tutorial, every lure item saved for the current center tile is removed
            // from the spawn list.
            if (StaticData.tutorial == false && StaticData.gameInfo.spawnedItemsList.ContainsKey(World.GetInstance().GetCenterTile().GetInfo().TileTms))
            {
                var curTilePos = World.GetInstance().GetCenterTile().GetInfo().TileTms;
                StaticData.gameInfo.spawnedItemsList[curTilePos]
                    .RemoveAll(x => x.itemType == SpawnItemType.LURE);
            }
        }

        public void BackToMenu()
        {
            CheckOutLureForCats();
            if (StaticData.tutorial == false)
            {
                BaseTimerManager.GetInstance().Pause();
            }
            SceneManager.LoadScene("Menu");
        }


        public void OpenBattleScene()
        {
            if (StaticData.tutorial == false)
            {
                // The counter is incremented before the test and is shared with OpenMatch3Scene,
                // so the ad shows on the 3rd, 6th, and later multiples of 3 across both scenes.
                if (++StaticData.playerMenuBannerCounter % 3 == 0)
                {
                    Dordevel.Dordevel.getInstance().Show();
                }
            }
            if (StaticData.tutorial == false)
            {
                BaseTimerManager.GetInstance().Pause();
            }
            Analytics.LogEvent(_define.pvpModeActivated);
            SceneManager.LoadScene("BattleScene");
        }

        public void OpenMatch3Scene()
        {
            if (StaticData.tutorial == false)
            {
                if (++StaticData.playerMenuBannerCounter % 3 == 0)
                {
                    Dordevel.Dordevel.getInstance().Show();
                }
            }
            Debug.Log("StaticData.playerMenuBannerCounter " + StaticData.playerMenuBannerCounter);
            if (StaticData.tutorial == false)
            {
                BaseTimerManager.GetInstance().Pause();
            }
            SceneManager.LoadScene("Match3Scene");
        }

        /// <summary>
        /// Repositions the player every 0.5 seconds until StopAllCoroutines is called or the object
        /// is disabled.
        /// </summary>
        private IEnumerator UpdatePlayerPosition()
        {
            while (true)
            {
                SetPlayerPosition();
                
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
