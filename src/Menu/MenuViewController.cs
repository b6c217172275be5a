/*
 * Runs the main menu's views as a single instance. Awake wires the sound switch to
 * MenuController.TurnOnOffSound and subscribes to the ad-button load event, which OnDestroy
 * removes. It also syncs the switch with the stored sound setting, and Start asks for the ad
 * button to load. Button handlers forward to the menu, shop, social and free-coins controllers.
 * ShowPanel keeps one panel active through it, and dialogs open over a tint that their OnHide
 * callbacks turn off.
 */
using UnityEngine;

namespace Menu
{
    public class MenuViewController : MonoBehaviour
    {
        private static MenuViewController _instance;

        [Header("Panels")]
        [SerializeField]
        private GameObject menuPanel;
        [SerializeField]
        private GameObject tint;

        [Header("UI Elements")]
        [SerializeField]
        private Dialog newDailyQuestWindow;
        [SerializeField]
        private AlertDialog notConnectionWindow;
        [SerializeField]
        private AlertDialog noGPSWindow;

        [SerializeField]
        private GameObject turnOffAdButton;
        [SerializeField]
        private SwitchButton soundButton;

        private GameObject mActivePanel;

        [SerializeField]
        private DordevelAdButton wazzapsAdButton;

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

            // MenuController's Awake must have run first, since its GetInstance returns null until
            // then.
            soundButton.OnSwitchState += MenuController.GetInstance().TurnOnOffSound;
            // The subscription happens before Start calls LoadButton, so a load that completes at
            // once still reaches LoadAdButton.
            Dordevel.DordevelAds.ButtonLoaded += LoadAdButton;
            CheckSound();
        }

        void Start()
        {
            Dordevel.DordevelAds.LoadButton();
        }

        void OnDestroy()
        {
            Dordevel.DordevelAds.ButtonLoaded -= LoadAdButton;
        }

        public static MenuViewController GetInstance()
        {
            return _instance;
        }

        public void OnPlayButttonClick()
        {
            MenuController.GetInstance().OnPlayGame();

        }

        public void OnMoreGamesButtonClick()
        {
            MenuController.GetInstance().OnMoreGames();
        }

        public void TurnOffAdButtonClick()
        {
            ShopController.GetInstance().MakePurchase(_define.noAdsId);

        }

        public void RestorePurchasesButtonClick()
        {
            ShopController.GetInstance().RestorePurchases();
        }

        public void OnVkGroupButtonClick()
        {
            SocialController.GetInstance().GoToVkGroupPage();
        }

        public void OnWatchVideoButtonClick()
        {
            // The video plays only while free coins are available. Success grants the coins and
            // restarts the cooldown timer.
            if (FreeCoinsController.GetInstance().IsAvailable())
                Dordevel.Dordevel.getInstance().ShowVideo(AdType.REWARDED, SuccessFreeCoinsClick, null, null);
        }

        public void OnCloseAppButtonClick()
        {
            Application.Quit();
        }

        public void OnBackToMenuButtonClick()
        {
            ShowPanel(menuPanel);
        }

        public void OnDordevelAdButtonClick()
        {
            Dordevel.DordevelAds.RunButtonAction();
        }

        public void ShowPanel(GameObject panel)
        {
            // Only the panel last set here is hidden, so panels switched through ShowPanel stay
            // one at a time.
            if (mActivePanel != null)
            {
                mActivePanel.SetActive(false);
            }
            mActivePanel = panel;
            mActivePanel.SetActive(true);
        }

        public void SetTintPanelVisibility(bool visible)
        {
            tint.SetActive(visible);
        }

        internal void ShowNoConnectionDialog(string errorCode)
        {
            // Both localization keys get _define.androidCode appended, and the second button text
            // is empty.
            notConnectionWindow.SetMessageLocalizedText(errorCode + _define.androidCode);

            notConnectionWindow.SetButtonsText(_define.notAvailableButtonText + _define.androidCode, string.Empty);
            notConnectionWindow.OnHide = () => { SetTintPanelVisibility(false); };
            ShowDialog(notConnectionWindow);
        }

        internal void ShowDontHaveGPSDialog(string errorCode)
        {
            noGPSWindow.SetMessageLocalizedText(errorCode);
            // OK here opens the cats offline page instead of any device settings.
            noGPSWindow.OkAction = SocialController.GetInstance().GoToCatsOfflinePage;
            noGPSWindow.OnHide = () => { SetTintPanelVisibility(false); };
            ShowDialog(noGPSWindow);
        }

        public void ShowNewDailyQuestWindow(DailyQuest dc)
        {
            newDailyQuestWindow.GetComponent<TakeDailyQuestWindow>().Show(dc);
            // This handler is added with +=, so each call adds another one, while the other
            // dialogs replace OnHide with =.
            newDailyQuestWindow.OnHide += () => { SetTintPanelVisibility(false); };
            ShowDialog(newDailyQuestWindow);
        }

        private void ShowDialog(Dialog dialog)
        {
            // The tint is turned on before the dialog shows; each dialog's OnHide turns it off.
            SetTintPanelVisibility(true);
            dialog.Show();
        }

        private void LoadAdButton()
        {
            Debug.Log("init wazzaps ads button");
            wazzapsAdButton.Init();
        }

        private void CheckSound()
        {
            // Sound is stored as an int, and only 1 counts as on, matching what TurnOnOffSound
            // writes.
            soundButton.SwitchState(StaticData.Sound == 1);
        }

        private void SuccessFreeCoinsClick()
        {
            ShopController.GetInstance().GetFreeCoins();
            FreeCoinsController.GetInstance().StartTimer();
        }

    }
}
