/*
 * Keeps the minigame menu in step with player state: lucky ticket count, remaining PvP and match-3
 * attempts, level gates and cooldowns. ActualizeView redraws all of it from Player and StaticData,
 * while Update polls the two timers each frame, disabling a button and showing its countdown while
 * time remains. Because Update then calls ActualizeView whenever either timer reads zero, the
 * level gates are reapplied over the enables Update has just set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinigamesViewController :MonoBehaviour
{

    public Text ticketAmount;
    public Button cataball;
    public Button match3;
    public Button wheelfortune;
    public GameObject pvpPanelAttempts;
    public GameObject match3PanelAttempts;
    public PvPTimer pvpcooldown;
    public Match3Timer match3cooldown;
    public GameObject cooldown;
    public GameObject cooldownm3;
    public Text time;
    public Text timem3;
    /// <summary>
    /// Set in Update when a timer reads zero and cleared before ActualizeView runs, so it never
    /// carries over between frames.
    /// </summary>
    bool isNeedtoActualize = false;

    /// <summary>
    /// Number of attempt icons walked in each panel; both panels need at least this many children
    /// or GetChild throws.
    /// </summary>
    int maxAttempts = 5;
    // Use this for initialization
    void Start()
    {

    }
    public void OpenWordMinigame()
    {
        Application.OpenURL("market://details?id=com.example.wordgame");
    }

    public void ActualizeView()
    {
        // The stored count is kept encoded and is decoded only for display.
        ticketAmount.text = Base64Xor.Decode(Player.Instance.GetInfo().luckyTicketCount);

        int pvpcount = StaticData.gameInfo.pvpBattlesCount;
        int m3Count = StaticData.gameInfo.match3BattlesCount;
        for (int i = 0; i < maxAttempts; i++)
        {
            // With pvpcount 3, icons 0 to 2 show and 3 to 4 hide; counts of 5 or more show all
            // five.
            if (i < pvpcount)
                pvpPanelAttempts.transform.GetChild(i).gameObject.SetActive(true);
            else
                pvpPanelAttempts.transform.GetChild(i).gameObject.SetActive(false);

            if (i < m3Count)
                match3PanelAttempts.transform.GetChild(i).gameObject.SetActive(true);
            else
                match3PanelAttempts.transform.GetChild(i).gameObject.SetActive(false);
        }
        //match3 open lvl 5
        if (Player.Instance.GetInfo().level < 5)
        {
            // Child 2 is shown only while the button is locked by level.
            match3.transform.GetChild(2).gameObject.SetActive(true);
            match3.interactable = false;
        }
        else
        {
            match3.transform.GetChild(2).gameObject.SetActive(false);
            // Unlocked, it stays off while its cooldown runs.
            match3.interactable = match3cooldown.GetCurrMin() <= 0 && match3cooldown.GetCurrSec() <= 0;
        }
        //wheel of fortune open lvl 7
        if (Player.Instance.GetInfo().level < 7)
        {
            wheelfortune.transform.GetChild(1).gameObject.SetActive(true);
            wheelfortune.interactable = false;
        }
        else
        {
            wheelfortune.transform.GetChild(1).gameObject.SetActive(false);
            wheelfortune.interactable = true;
        }

        // The cataball button unlocks at level 12.
        if (Player.Instance.GetInfo().level < 12)
        {
            cataball.transform.GetChild(2).gameObject.SetActive(true);
            cataball.interactable = false;
        }
        else
        {
            cataball.transform.GetChild(2).gameObject.SetActive(false);
            cataball.interactable = pvpcooldown.GetCurrMin() <= 0 && pvpcooldown.GetCurrSec() <= 0;
        }
    }
    // Update is called once per frame
    void Update()
    {


        if (pvpcooldown.GetCurrMin() > 0 || pvpcooldown.GetCurrSec() > 0)
        {
            cataball.interactable = false;
            cooldown.SetActive(true);
            // Values are not zero-padded: 4 minutes 5 seconds reads "4:5".
            time.text = $"{pvpcooldown.GetCurrMin()}:{pvpcooldown.GetCurrSec()}";
        }
        else
        {
            cataball.interactable = true;
            cooldown.SetActive(false);
        }
        if (match3cooldown.GetCurrMin() > 0 || match3cooldown.GetCurrSec() > 0)
        {
            match3.interactable = false;
            cooldownm3.SetActive(true);
            timem3.text = $"{match3cooldown.GetCurrMin()}:{match3cooldown.GetCurrSec()}";
        }
        else
        {
            match3.interactable = true;
            cooldownm3.SetActive(false);
        }

        // This runs after the cooldown branches, so ActualizeView's level locks override the
        // interactable = true set above; a running cooldown keeps its button off.
        if (match3cooldown.GetCurrMin() <= 0 && match3cooldown.GetCurrSec() <= 0)
        {
            isNeedtoActualize = true;
        }
        // Either timer at zero is enough, so ActualizeView runs every frame while at least one
        // timer is idle.
        if (pvpcooldown.GetCurrMin() <= 0 && pvpcooldown.GetCurrSec() <= 0)
        {
            isNeedtoActualize = true;
        }

        if (isNeedtoActualize)
        {
            isNeedtoActualize = false;
            ActualizeView();
        }



    }
}
