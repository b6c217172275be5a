/*
 * Drives the game's menus as a single instance. Panel methods switch off every panel in
 * totalPanels, then enable one panel and set up the header bar. Window methods turn on a tint and
 * call Show on a Dialog. Opening most menu panels outside the tutorial advances a shared static
 * banner counter and calls Dordevel's Show on every third opening. Several windows take callbacks
 * through OnHide or SetAction, which link them to the tutorial, achievement, quest and reward
 * managers, and scene changes load scenes by name.
 */
using Map;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Dordevel;

public class UIController : MonoBehaviour
{
    [Header("Panels")]
    [SerializeField]
    private List<GameObject> totalPanels;
    [SerializeField]
    private GameObject tint;
    [SerializeField]
    private GameObject progressMapPanel;
    [SerializeField]
    private GameObject MiniGamesPanel;
    [SerializeField]
    private GameObject footerBar;
    [SerializeField]
    private GameObject mapInfoPanel;
    [SerializeField]
    private GameObject gameInfoPanel;
    [SerializeField]
    private GameObject collectionPanel;
    [SerializeField]
    private GameObject shopPanel;  
    [SerializeField]
    private GameObject achievePanel;
    [SerializeField]
    private GameObject dailyQuestPanel;
    [SerializeField]
    private GameObject wheelOfFortunePanel;
    [SerializeField]
    private GameObject tutorialPanel;
    [SerializeField]
    private GameObject dailyQestDetailPanel;
    [SerializeField]
    private GameObject MapComicsPanel;
    [Header("Windows")]
    [SerializeField]
    private GameObject windowTint;
    [SerializeField]
    private Dialog catchedCatWindow;
    [SerializeField]
    private Dialog levelUpWindow;
    [SerializeField]
    private Dialog getAchieveWindow;
    [SerializeField]
    private Dialog getQuestWindow;
    [SerializeField]
    private Dialog completeQuestWindow;
    [SerializeField]
    private Dialog tutorialHintWindow;
    [SerializeField]
    private Dialog alertWindow;
    [SerializeField]
    private Dialog messageWindow;
    [SerializeField]
    private Dialog notHaveMoneyWindow;
    [SerializeField]
    private Dialog catDetailWindow;
    [SerializeField]
    private Dialog tutorialEndedWindow;
    [SerializeField]
    private Dialog  choosePlayerWindow;
    [SerializeField]
    private Dialog getPrizeWindow;
    [SerializeField]
    private Dialog freeMoneyNotAvailableWindow;
    [SerializeField]
    private Dialog lostCatWindow;
    [SerializeField]
    private Dialog AddTimeWindow;
    [SerializeField]
    private Dialog NotConnectionWindow;
    [Header("Other UI")]
    [SerializeField]
    private MainBar headerBar;

    /// <summary>
    /// Image on this same GameObject whose raycastTarget SetActiveUI toggles; it is read in Awake,
    /// so SetActiveUI relies on Awake having run.
    /// </summary>
    private Image mDetectImage;
 
    private static UIController sInstance;

    /// <summary>
    /// Keeps the first instance in sInstance; any later duplicate destroys its own GameObject, so
    /// GetInstance returns the first one.
    /// </summary>
    private void Awake()
    {
        mDetectImage = GetComponent<Image>();
        if (sInstance == null)
        {
            sInstance = this;
        }
        else
        {
            Destroy(gameObject);
        }       
    }

    public static UIController GetInstance()
    {
        return sInstance;
    }

 
    /// <summary>
    /// With true the Image receives UI raycasts and catches clicks over its area; with false clicks
    /// pass through to elements behind it.
    /// </summary>
    public void SetActiveUI(bool isActive)
    {
        mDetectImage.raycastTarget = isActive;        
    }

    public void BackToMap()
    {
        // Loads by scene name, so the name must match a scene included in the build settings or
        // the load fails.
        SceneManager.LoadScene("Map");
    }

    public void LoadMatch3scene()
    {
        SceneManager.LoadScene("Match3Scene");
    }
  
    /// <summary>
    /// Null entries are skipped, so unassigned or destroyed panels in the list cause no exception.
    /// </summary>
    private void HideAll()
    {
        foreach (var item in totalPanels)
        {
            if (item != null) item.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike most menu panels this one leaves the banner counter alone; it also re-enables the
    /// footer bar and refreshes player info through MapViewController.
    /// </summary>
    public void ShowMapInfoPanel()
    {
        HideAll();
        headerBar.SetActivePlayerInfo(true);
        footerBar.SetActive(true);
        mapInfoPanel.SetActive(true);
        MapViewController.GetInstance().SetActiveMenuButtonClick(false);
        MapViewController.GetInstance().UpdatePlayerInfo();
    }

    public void ShowComicsPanel()
    {
        // No HideAll here, so the comics panel opens on top of whatever panel is already visible.
        MapComicsPanel.SetActive(true);
       
    }

    public void ShowGameInfoPanel()
    {
        HideAll();
        headerBar.SetActiveGameInfo();
        gameInfoPanel.SetActive(true);
    }

    public void ShowCollectionPanel()
    {    
        // The counter only grows outside the tutorial and is pre-incremented before the check: a
        // stored 2 becomes 3, which is divisible by 3, so Dordevel's Show is called; the next
        // opening makes it 4 and nothing is shown. The other menu methods repeat this block on the
        // same static counter.
        if (!StaticData.tutorial)
        {
            if ((++StaticData.playerMenuBannerCounter) % 3 == 0)
            {
                Dordevel.Dordevel.getInstance().Show();
            }
        }
        HideAll();
        GameAnalyticsManager.GetInstance().State = GameState.COLLECTION_VIEW;
        // Init runs before the panel is activated, so its content is filled before it first
        // appears.
        collectionPanel.GetComponent<CatCollectionPanel>().Init();
        headerBar.SetActivePlayerInfo(true);
        collectionPanel.SetActive(true);
    }

    public void ShowShopPanel()
    {
        if (!StaticData.tutorial)
        {
            if ((++StaticData.playerMenuBannerCounter) % 3 == 0)
            {
                Dordevel.Dordevel.getInstance().Show();
            }
        }
        HideAll();
        headerBar.SetActivePlayerInfo(true);
        shopPanel.SetActive(true);
        // Scrolling happens after activation; this entry point picks the BALL section, while the
        // ShowShopPanelTo* methods pass COINS, TICKET or LURE.
        shopPanel.GetComponent<ShopPanel>().ScrollToItems(PurchaseType.BALL);
        // Only this shop entry point logs openShop, and it sends no parameters.
        Analytics.LogEvent("openShop", null);
    }

    public void ShowProgressMapPanel()
    {
        if (!StaticData.tutorial)
        {
            if ((++StaticData.playerMenuBannerCounter) % 3 == 0)
            {
                Dordevel.Dordevel.getInstance().Show();
            }
        }
        HideAll();
        headerBar.SetActivePlayerInfo(true);
        progressMapPanel.SetActive(true);
    }

    public void ShowMiniGamesPanel()
    {
        if (!StaticData.tutorial)
        {
            if ((++StaticData.playerMenuBannerCounter) % 3 == 0)
            {
                Dordevel.Dordevel.getInstance().Show();
            }
        }
        HideAll();
        headerBar.SetActivePlayerInfo(true);
        MiniGamesPanel.SetActive(true);
        // ActualizeView runs after SetActive(true), so the view refreshes once it is visible.
        MiniGamesPanel.GetComponent<MinigamesViewController>().ActualizeView();
    }

    public void ShowShopPanelToMoney()
    {
        if (!StaticData.tutorial)
        {
            if ((++StaticData.playerMenuBannerCounter) % 3 == 0)
            {
                Dordevel.Dordevel.getInstance().Show();
            }
        }
        Debug.Log("StaticData.playerMenuBannerCounter " + StaticData.playerMenuBannerCounter);
        HideAll();
        headerBar.SetActivePlayerInfo(true);
        shopPanel.SetActive(true);
        shopPanel.GetComponent<ShopPanel>().ScrollToItems(PurchaseType.COINS);
    }

    public void ShowShopPanelToTickets()
    {
        if (!StaticData.tutorial)
        {
            if ((++StaticData.playerMenuBannerCounter) % 3 == 0)
            {
                Dordevel.Dordevel.getInstance().Show();
            }
        }
        Debug.Log("StaticData.playerMenuBannerCounter " + StaticData.playerMenuBannerCounter);
        HideAll();
        headerBar.SetActivePlayerInfo(true);
        shopPanel.SetActive(true);
        shopPanel.GetComponent<ShopPanel>().ScrollToItems(PurchaseType.TICKET);
    }
    public void ShowShopPanelToLure()
    {
        if (!StaticData.tutorial)
        {
            if ((++StaticData.playerMenuBannerCounter) % 3 == 0)
            {
                Dordevel.Dordevel.getInstance().Show();
            }
        }
        Debug.Log("StaticData.playerMenuBannerCounter " + StaticData.playerMenuBannerCounter);
        HideAll();
        headerBar.SetActivePlayerInfo(true);
        shopPanel.SetActive(true);
        shopPanel.GetComponent<ShopPanel>().ScrollToItems(PurchaseType.LURE);
    }

    public void ShowAchievePanel()
    {
        // Below level 5 only a message window opens; the banner counter is not advanced and the
        // current panel stays visible.
        if (Player.Instance.GetInfo().level < 5)
        {
            ShowMessageWindow(_define.achieveNotAvailable);
        }
        else
        {
            if (!StaticData.tutorial)
            {
                if ((++StaticData.playerMenuBannerCounter) % 3 == 0)
                {
                    Dordevel.Dordevel.getInstance().Show();
                }
            }
            Debug.Log("StaticData.playerMenuBannerCounter " + StaticData.playerMenuBannerCounter);
            HideAll();
            headerBar.SetActivePlayerInfo(true);
            achievePanel.SetActive(true);
        }
    }

    public void ShowQuestPanel()
    {
        // Needs both level 3 or above and the quest manager's isOpened; otherwise only the
        // dailyQuestNotAvailable message is shown.
        if (Player.Instance.GetInfo().level >= 3 && DailyQuestManager.GetInstance().isOpened)
        {
            if (!StaticData.tutorial)
            {
                if ((++StaticData.playerMenuBannerCounter) % 3 == 0)
                {
                    Dordevel.Dordevel.getInstance().Show();
                }
            }
            Debug.Log("StaticData.playerMenuBannerCounter " + StaticData.playerMenuBannerCounter);
            // Quests are saved and the panel initialised before HideAll and activation.
            DailyQuestManager.GetInstance().SaveQuests();
            dailyQuestPanel.GetComponent<DailyQuestPanel>().Init();
            HideAll();
            headerBar.SetActivePlayerInfo(true);
            dailyQuestPanel.SetActive(true);
        }
        else
        {
           ShowMessageWindow(_define.dailyQuestNotAvailable);
        }
    }

    public void ShowWheelFortunePanel()
    {
        if (!StaticData.tutorial)
        {
            if ((++StaticData.playerMenuBannerCounter) % 3 == 0)
            {
                Dordevel.Dordevel.getInstance().Show();
            }
        }
            
        Debug.Log("StaticData.playerMenuBannerCounter " + StaticData.playerMenuBannerCounter);
        HideAll();
        // Both wheel counters return to zero on each opening, before SetDefault resets the panel.
        StaticData.wheelOfFortuneAdCounter = 0;
        StaticData.wheelOfFortuneGameCount = 0;
        GameAnalyticsManager.GetInstance().State = GameState.WHEEL_OF_FORTUNE;
        wheelOfFortunePanel.GetComponent<WheelOfFortunePanel>().SetDefault();
        // Instead of player info, the header shows a title localized from the fortune_title key.
        headerBar.SetTitleActive(true, Localizator.GetTextValue("fortune_title"));       
        wheelOfFortunePanel.SetActive(true);
    }

    /// <summary>
    /// Refreshes the header's player info, and the shop's info only while the shop panel is active.
    /// </summary>
    public void UpdatePlayerInfo()
    {
        headerBar.SetActivePlayerInfo(true);
        if (shopPanel.activeSelf)
        {
            shopPanel.GetComponent<ShopPanel>().UpdateInfo();
        }
    }

    public void ShowTutorialPanel()
    {
        tutorialPanel.SetActive(true);
    }

    /// <summary>
    /// Init(dc) fills the panel for the given quest before it is shown; this path does not advance
    /// the banner counter.
    /// </summary>
    public void ShowDetailQuestPanel(DailyQuest dc)
    {
        HideAll();
        dailyQestDetailPanel.GetComponent<DailyQuestDetailPanel>().Init(dc);
        headerBar.SetActivePlayerInfo(true);
        dailyQestDetailPanel.SetActive(true);
    }

    public void ShowCatchedCatWindow()
    {
        SetActiveWindowTint(true);
        // Content is set on the CatchedCatWindow component before Dialog.Show is called.
        catchedCatWindow.GetComponent<CatchedCatWindow>().Init();
        catchedCatWindow.Show();       
    }

    public void ShowLostCatWindow()
    {
        SetActiveWindowTint(true);
        lostCatWindow.Show();
    }

    public void ShowAddTimeWindow()
    {
        SetActiveWindowTint(true);
        AddTimeWindow.Show();
    }

    /// <summary>
    /// Counterpart of ShowAddTimeWindow: clears the window tint and hides the window.
    /// </summary>
    public void CloseAddTimeWindow()
    {
        SetActiveWindowTint(false);
        AddTimeWindow.Hide();
    }

    public void ShowLvlUpWindow()
    {
        // Uses the panel tint through SetActiveTint rather than windowTint, which also refreshes
        // player info through MapViewController.
        SetActiveTint(true);
        levelUpWindow.GetComponent<LevelUpWindow>().Init();
        levelUpWindow.Show();
    }

    public void ShowAchieveCompleteWindow(Achieve ach)
    {
        SetActiveWindowTint(true);
        // GetRewardForCurrentAchieve is attached to the AlertDialog component's OnHide with +=, so
        // each call to this method attaches it again.
        getAchieveWindow.GetComponent<AlertDialog>().OnHide += AchievmentManager.GetInstance().GetRewardForCurrentAchieve;
        // The achievement id is passed to the TakeAchieveWindow component before the Dialog itself
        // is shown.
        getAchieveWindow.GetComponent<TakeAchieveWindow>().Show(ach.id);
        getAchieveWindow.Show();
    }

    /// <summary>
    /// Shows the complete-quest window only when ShowQuestCompleteWindow left the flag set,
    /// clearing the flag first. StaticData is saved whether or not a window was shown.
    /// </summary>
    public void ShowPendingWindows()
    {
        if (StaticData.isNeedCompleteQuestPopup)
        {
            StaticData.isNeedCompleteQuestPopup = false;
            completeQuestWindow.Show();
        }  
       
        StaticData.SaveData();
    }

    public void ShowQuestCompleteWindow(DailyQuest dc)
    {
        SetActiveWindowTint(true);
        // Fills the window with the quest data before Dialog.Show.
        completeQuestWindow.GetComponent<CompleteDailyQuestWindow>().Show(dc);
        completeQuestWindow.Show();

        // When the main camera is inactive (Camera.main is then null), the window is hidden again
        // right away. The flag is saved so that ShowPendingWindows can show it later.
        if (Camera.main == null || !Camera.main.gameObject.activeInHierarchy)
        {
            completeQuestWindow.Hide();
            StaticData.isNeedCompleteQuestPopup = true;
            StaticData.SaveData();
        }
    }

    public void ShowTutorialHintInfo(string text)
    {
        // Each call adds another OnHide handler; on hide it logs the tutorial step 7 event and
        // asks TutorialManager to re-check its state.
        tutorialHintWindow.OnHide += () =>
        {
            Analytics.LogEvent(_define.tutorialStepComplete, new Dictionary<string, object>() { { "step 7", true } });
            TutorialManager.GetInstance().CheckState();
        };
        SetActiveWindowTint(true);
        (tutorialHintWindow as AlertDialog).SetMessageLocalizedText(text);
        tutorialHintWindow.Show();
    }

    public void ShowTutorialEndedWindow()
    {
        // Adds, on each call, an OnHide handler that re-checks the tutorial state once the window
        // hides.
        tutorialEndedWindow.OnHide += () =>
        {
            TutorialManager.GetInstance().CheckState();
        };
        SetActiveWindowTint(true);       
        tutorialEndedWindow.Show();
    }

    public void ShowNewQuestWindow(DailyQuest dc)
    {
        SetActiveWindowTint(true);
        getQuestWindow.GetComponent<TakeDailyQuestWindow>().Show(dc);
        getQuestWindow.Show();
    }

    /// <summary>
    /// With show true this turns on the tint, shows the window, then calls Init(isUsed) on its
    /// PlayerLoginWindow; with false it only hides it. Either way, a handler that clears the tint
    /// is first added to OnHide.
    /// </summary>
    public void ShowChoosePlayerSexWindow(bool show, bool isUsed)
    {
        choosePlayerWindow.OnHide += () =>
        {
            SetActiveWindowTint(false);
        };
        if (show)
        {          
            SetActiveWindowTint(show);
            choosePlayerWindow.Show();
            choosePlayerWindow.GetComponent<PlayerLoginWindow>().Init(isUsed);
        }
        else
        {
            choosePlayerWindow.Hide();
        }
    }

    /// <summary>
    /// alertWindow must be an AlertDialog; the as cast gives null otherwise, and the following call
    /// throws a NullReferenceException.
    /// </summary>
    public void ShowAlertWindow(Action action, string text)
    {
        SetActiveWindowTint(true);
        (alertWindow as AlertDialog).SetMessageLocalizedText(text);
        alertWindow.SetAction(action);
        alertWindow.Show();
    }
    /// <summary>
    /// Same as the two-argument overload, but also sets the OK button text and passes an empty
    /// string for the second button.
    /// </summary>
    public void ShowAlertWindow(Action action, string text, string okButText)
    {
        SetActiveWindowTint(true);
        (alertWindow as AlertDialog).SetMessageLocalizedText(text);
        (alertWindow as AlertDialog).SetButtonsText(okButText, string.Empty);
        alertWindow.SetAction(action);
        alertWindow.Show();
    }

    public void ShowMessageWindow(string msg)
    {
        SetActiveWindowTint(true);
        (messageWindow as AlertDialog).SetMessageLocalizedText(msg);
        messageWindow.Show();

    }

    /// <summary>
    /// The action is stored with SetAction before the window is shown.
    /// </summary>
    public void ShowNoMoneyWindow(Action action)
    {
        SetActiveWindowTint(true);
        notHaveMoneyWindow.SetAction(action);
        notHaveMoneyWindow.Show();    
    }

    public void ShowCatDetailWindow()
    {
        SetActiveWindowTint(true);
        // Reads StaticData.gameInfo.currentSelectedCatId, so that id must be set before this is
        // called.
        catDetailWindow.GetComponent<CatDetailInfoWindow>().Init(StaticData.gameInfo.currentSelectedCatId);
        catDetailWindow.Show();
    }

    public void ShowGetPrizeWindow(int id)
    {
        SetActiveWindowTint(true);
        // The wheel panel's GetReward runs before the prize window is initialised with id.
        wheelOfFortunePanel.GetComponent<WheelOfFortunePanel>().GetReward();
        getPrizeWindow.GetComponent<PrizeDetailWindow>().Init(id);
        getPrizeWindow.Show();
    }

    public void ShowFreeMoneyCdWindow()
    {
        SetActiveWindowTint(true);
        freeMoneyNotAvailableWindow.Show();
    }

    /// <summary>
    /// When free coins are available, an AdRequest is logged. If isAdvWindowShowed is false, an
    /// alert with a continue button runs SuccessFreeMoneyClick as its action; otherwise it runs at
    /// once. When coins are unavailable, the cooldown window opens instead. This method never sets
    /// isAdvWindowShowed.
    /// </summary>
    public void OnFreeMoneyClick()
    {
        if (FreeCoinsController.GetInstance().IsAvailable())
        {
            CustomeAnalitics.AdRequest(RewardType.COINS);
            if (!StaticData.isAdvWindowShowed)
            {
                ShowAlertWindow(SuccessFreeMoneyClick, _define.watchAdLabel, "continue");
            }
            else
            {
                SuccessFreeMoneyClick();
            }           
        }
        else
        {
            ShowFreeMoneyCdWindow();
        }
    }

    private void SuccessFreeMoneyClick()
    {
       // Requests a rewarded video: the first callback grants free coins through ShopController
       // and logs AdShow, the second is null, and the third shows the noAvailableAdv alert.
       Dordevel.Dordevel.getInstance().ShowVideo(AdType.REWARDED, () => {
            ShopController.GetInstance().GetFreeCoins();
            CustomeAnalitics.AdShow(RewardType.COINS);
        },
            null,
            () =>
            {
                GetInstance().ShowAlertWindow(null, _define.noAvailableAdv, "continue");
            });
    }

    public void OnMatch3ButtonClick()
    {
        // Delegates to MapController instead of loading the scene directly as LoadMatch3scene
        // does.
        MapController.GetInstance().OpenMatch3Scene();
    }

    public void SetActiveTint(bool isActive)
    {
        tint.SetActive(isActive);
        MapViewController.GetInstance().UpdatePlayerInfo();
    }

    public void SetActiveWindowTint(bool isActive)
    {
        windowTint.SetActive(isActive);
    }

}
