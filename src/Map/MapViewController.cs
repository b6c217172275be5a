/*
 * Runs the single-instance UI for the map screen. Init hands the timers and counter buttons to the
 * match-3, lure and PvP controllers, and Resume then asks each of them to restore its timer state,
 * so Init has to run first. The button handlers check that the world is initialized before opening
 * scenes, creating lures or showing alerts. UpdatePlayerInfo refreshes level, money, the XP bar
 * and the three counters, including each time the money notification finishes fading. Dialog
 * methods show an overlay panel with loading, no-internet or no-GPS dialogs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
namespace Map
{
    public class MapViewController : MonoBehaviour
    {
        private static MapViewController _instance;

        [Header("Dialogs")]
        [SerializeField]
        private Dialog loadingDialog;
        [SerializeField]
        private AlertDialog noGPSDialog;
        [SerializeField]
        private AlertDialog noInternetDialog;

        [Header("Panels")]
        [SerializeField]
        private GameObject dialogPanel;

        [Header("Timers")]
        [SerializeField]
        private PvPTimer pvpTimer;

        [SerializeField]
        private GameObject adssupport;

        [SerializeField]
        private Match3Timer match3Timer;

        [SerializeField]
        private BaseTimer lureTimer;

        [Header("Player UI")]
        [SerializeField]
        private Text playerLevelText;
        [SerializeField]
        private ImageSlider playerLevelView;
        [SerializeField]
        private Text playerMoneyText;
        [SerializeField]
        private FadeText notifyText;
        [SerializeField]
        private GameObject playerMenuButton;
        [SerializeField]
        private PlayerMenuView playerMenuView;
        [SerializeField]
        private GameObject footerBar;

        [SerializeField]
        private CounterButton createLureButton;
        [SerializeField]
        private CounterButton pvpActivateButton;
        [SerializeField]
        private CounterButton match3ActivateButton;
        [SerializeField]
        private GameObject playerMenuTint;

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
        }

        void Start()
        {
            // Every finished money fade refreshes the player panel, so the shown money updates
            // once the notification has faded.
            notifyText.OnFaded += UpdatePlayerInfo;
        }

        public void OpenFindWordsUrl()
        {
        }
        public void Init()
        {
            // Each controller keeps the timer and button passed here, and its later Resume and
            // refresh calls act through them.
            Match3Controller.GetInstance().Init(match3Timer, match3ActivateButton);
            Decoy.GetInstance().Init(lureTimer, createLureButton);
            PvPController.GetInstance().Init(pvpTimer, pvpActivateButton);
        }

        public void Resume()
        {
            // Match3Controller.Resume uses the timer stored by Init, so Init has to have been
            // called before this.
            Decoy.GetInstance().Resume();
            PvPController.GetInstance().Resume();
            Match3Controller.GetInstance().Resume();
        }
        public static MapViewController GetInstance()
        {
            return _instance;
        }

        public void BackButtonClick()
        {
            MapController.GetInstance().BackToMenu();
        }

        public void SetActiveMenuButtonClick(bool enabled)
        {
            playerMenuTint.SetActive(enabled);

            if (enabled)
                playerMenuView.Show();
            else
                playerMenuView.Hide();
        }

        public void OnCreateLureButtonClick()
        {
            // Nothing happens while the world is not ready or the tutorial flag is set. With no
            // lures left, an alert is shown whose action opens the shop at the lure items.
            if (World.GetInstance().isInited && !StaticData.tutorial)
            {
                if (Decoy.GetInstance().IsNonEmpty())
                {
                    Decoy.GetInstance().CreateLure(false);
                }
                else
                {
                    UIController.GetInstance().ShowAlertWindow(UIController.GetInstance().ShowShopPanelToLure, _define.noAvailableItems, _define.notAvailableItemsShopLabel);
                }
            }
        }

        public void AddPvPButtonClick()
        {
            // A rewarded video is requested, with PvPController.AddPvPForVideoWatching as the
            // success callback and two null arguments passed through.
            Dordevel.Dordevel.getInstance().ShowVideo(AdType.REWARDED, PvPController.GetInstance().AddPvPForVideoWatching, null, null);
        }

        public void OnChoosePlayerSexButtonClick(string name)
        {
            // The name check hands back a Task<int>, and a coroutine waits for it so the follow-up
            // runs inside Unity's frame loop.
            CloudBattleDataKeeper.CheckAvailableName(name, result =>
            {
                Debug.Log("choose player button clicked");
                StartCoroutine(CheckIsPlayerAlreadyExists(name, result));
            });
        }

        IEnumerator CheckIsPlayerAlreadyExists(string name, Task<int> result)
        {
            Debug.Log("start check");

            // WaitUntil checks IsCompleted once per frame until the task has finished.
            yield return new WaitUntil(() => result.IsCompleted);

            // Any nonzero result means the name is taken. Zero stores the name, refreshes the
            // panel, closes the choice window and logs the chosen sex.
            var exists = result.Result != 0;
            Debug.Log("Result: " + exists);

            if (!exists)
            {
                Debug.Log("success");
                Player.Instance.GetInfo().name = name;
                UpdatePlayerInfo();
                Analytics.LogEvent(_define.persSuccess, null);

                UIController.GetInstance().ShowChoosePlayerSexWindow(false, false);
                if (Player.Instance.GetInfo().sex == PlayerSex.MALE)
                {
                    Analytics.LogEvent(_define.chooseBoyPers, null);
                }
                if (Player.Instance.GetInfo().sex == PlayerSex.FEMALE)
                {
                    Analytics.LogEvent(_define.chooseGirlPers, null);
                }
            }
            else
            {
                Debug.Log("doesn't named");
                Analytics.LogEvent(_define.nameAlreaddyUsedPers, null);
                // A taken name logs its own event and shows the choose window again with both
                // flags set to true.
                UIController.GetInstance().ShowChoosePlayerSexWindow(true, true);
            }
        }

        public void OnPvPButtonClick()
        {
            if (World.GetInstance().isInited)
            {

                // With battles left the battle scene opens. Otherwise an alert offers a rewarded
                // video through AddPvPButtonClick.
                if (PvPController.GetInstance().NonEmpty())
                    MapController.GetInstance().OpenBattleScene();
                else
                    UIController.GetInstance().ShowAlertWindow(AddPvPButtonClick, _define.addPvPWatchLabel, _define.watchAdButtonLabel);
            }
        }

        public void OnMatch3ButtonClick()
        {
            // With no match-3 battles left, the click does nothing.
            if (World.GetInstance().isInited && Match3Controller.GetInstance().NonEmpty())
                MapController.GetInstance().OpenMatch3Scene();
        }

        public void HideLoadingWindow()
        {
            loadingDialog.Hide();
            dialogPanel.SetActive(false);
        }
        public void UpdatePlayerInfo()
        {

            playerLevelText.text = Player.Instance.GetInfo().level.ToString();
            // Money and lure counts are stored encoded and are decoded with Base64Xor only to
            // display them.
            playerMoneyText.text = Base64Xor.Decode(Player.Instance.GetInfo().money);
            // The bar's reference value is set to the XP needed for the next level before the
            // current XP is applied against it.
            playerLevelView.SetDefaultValue(StaticData.gameInfo.nextLevelXp);
            playerLevelView.RecalculateValue(StaticData.gameInfo.currentXp);
            pvpActivateButton.UpdateCounter(StaticData.gameInfo.pvpBattlesCount.ToString());
            createLureButton.UpdateCounter(Base64Xor.Decode(Player.Instance.GetInfo().lureCount));
            match3ActivateButton.UpdateCounter(StaticData.gameInfo.match3BattlesCount.ToString());
        }

        public void ShowPlayerUI(bool isActive)
        {
            playerMenuButton.SetActive(isActive);
            footerBar.SetActive(isActive);
            adssupport.gameObject.SetActive(isActive);
            createLureButton.gameObject.SetActive(isActive);
            pvpActivateButton.gameObject.SetActive(isActive);
            match3ActivateButton.gameObject.SetActive(isActive);
        }

        public void ShowLoadingDialog()
        {
            dialogPanel.SetActive(true);
            loadingDialog.Show();
        }

        public void ShowNoInternetDialog()
        {
            dialogPanel.SetActive(true);
            noInternetDialog.Show();
            // OkAction is reassigned on every call, replacing any earlier action; OK tries to turn
            // on internet.
            noInternetDialog.OkAction = () => { ConnectionManager.TryEnableInternet(); };
        }
        public void ShowNoGPSDialog()
        {
            dialogPanel.SetActive(true);
            noGPSDialog.Show();
            noGPSDialog.OkAction = () => { ConnectionManager.TryEnableGPS(); };
        }

        public void ShowMoneyNotification(string msg, Vector3 pos)
        {
            // The message travels from the given position toward the money label's position.
            notifyText.ShowText(msg, pos, playerMoneyText.transform.position);
        }
    }
}
