/*
 * Runs one PvP round as a scene singleton. Its state moves from PREPARING to FIND when the team is
 * full, to READY once an opponent is fetched, and to BATTLE when the fight starts. FindOpponent
 * queries the cloud for players near the team's strength, and a coroutine polls that task, falling
 * back to an AI opponent. OnBattleEnded picks the winner by a strength-weighted roll and hands the
 * result to the view controller's dialogs. BeginPreparing resets for the next round, or loads the
 * Map scene when no battles remain.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BattleController : MonoBehaviour {

    [SerializeField] private BattleView fightView;

    private static BattleController _instance;
    private RewardInfo playerBaseReward;
    private PlayerInfo currEnemyInfo;
    private int pvpTeamSize = 3;

    public BattlePhase state { get; private set; }

    /// <summary>
    /// The first instance becomes the singleton; any later copy destroys its whole GameObject.
    /// </summary>
    private void Awake() {
        if (_instance == null) {
            _instance = this;
        }
        else {
            Destroy(gameObject);
        }
    }

    private void Start() {
        BeginPreparing();
    }

    public static BattleController GetInstance() {
        return _instance;
    }

    public void FindOpponent() {
        BattleViewController.GetInstance().ShowProgressDialog(true);
        var playerTeamStrength = Player.Instance.GetInfo().pvpTeam.Sum(x => x.strength);
        Debug.Log(playerTeamStrength);
        // The search window is the team strength plus or minus 30 percent, rounded: a strength of
        // 100 searches from 70 to 130.
        var minValue = playerTeamStrength - Mathf.RoundToInt(0.3f * playerTeamStrength);
        var maxValue = playerTeamStrength + Mathf.RoundToInt(0.3f * playerTeamStrength);
        // The callback only starts the polling coroutine; the progress dialog stays up until that
        // coroutine sees the task complete.
        CloudBattleDataKeeper.GetEnemyInfo(minValue, maxValue, (result) => 
        {            
            StartCoroutine(GetInfoAboutEnemyFromCloud(result));
        });        
    }

    public PlayerInfo GetOpponent() {
        return currEnemyInfo;
    }

    public void BeginPreparing() {       
        if (StaticData.gameInfo.pvpBattlesCount > 0) {
            state = BattlePhase.PREPARING;
            currEnemyInfo = null;
            BattleViewController.GetInstance().ShowBattlePanel();
            BattleViewController.GetInstance().UpdateMainButtonText(Localizator.GetTextValue("pvp_find"));
            fightView.SetDefault();
        } else {
            // Clamps a zero or negative count to zero, then flags the PvP timer and loads the Map
            // scene.
            StaticData.gameInfo.pvpBattlesCount = 0;
            StaticData.isPvPTimerNeedActivate = true;
            SceneManager.LoadScene("Map");
        }
        StaticData.SaveData();
    }

    public void DoBattle() {
        // Each battle started spends one from the counter that BeginPreparing checks.
        StaticData.gameInfo.pvpBattlesCount--;
        state = BattlePhase.BATTLE;
        Analytics.LogEvent(_define.pvpBattleBeginned, null);
        fightView.Run();
    }

    public void OnBattleEnded() {
        var playerStrengh = Player.Instance.GetInfo().pvpTeam.Sum(x => x.strength);
        // Expects currEnemyInfo to have been set by the polling coroutine; BeginPreparing leaves
        // it null.
        var enemyStrengh = currEnemyInfo.pvpTeam.Sum(x => x.strength);
        if (StaticData.gameInfo.pvpFreeBattlesCount <= 0) {
            // The integer range runs from -enemy to player-1, so the player wins with chance
            // player/(player+enemy). A player strength of 60 against an enemy strength of 40 wins
            // 60 of 100 outcomes and earns 40/4 = 10 coins.
            int rand = Random.Range(-enemyStrengh, playerStrengh);
            if (rand >= 0) {
                if (playerStrengh < enemyStrengh) {
                    Analytics.LogEvent(_define.badRandom, null);
                }
                PlayerWin(enemyStrengh / 4);
            }
            else {
                if (enemyStrengh < playerStrengh) {
                    Analytics.LogEvent(_define.badRandom, null);
                }
                PlayerLose();
            }
        } else { 
            // While free battles remain, each battle is a guaranteed win and no roll happens.
            StaticData.gameInfo.pvpFreeBattlesCount--;
            PlayerWin(enemyStrengh / 4);
        }
    }

    private void PlayerWin(int winCoinsCount) {
        var parameters = new Dictionary<string, object>();
        parameters.Add(_define.pvpResult, true);
        Analytics.LogEvent(_define.pvpBattleEnded, parameters);
        playerBaseReward = new CountableItemRewardInfo(PurchaseType.COINS, winCoinsCount);
        BattleViewController.GetInstance().ShowWinnerDialog(playerBaseReward, IsAdditionalReward());
    }

    private void PlayerLose() {
        var parameters = new Dictionary<string, object>();
        parameters.Add(_define.pvpResult, false);
        Analytics.LogEvent(_define.pvpBattleEnded, parameters);
        BattleViewController.GetInstance().ShowLoserDialog();
    }

    private bool IsAdditionalReward() {
        // Values run from 0 to 4, so an extra reward comes one time in five.
        return Random.Range(0, 5) == 0;
    }

    public void AddSelectedCatToTeamByIndex(int index) {
        try
        {
            // Writes the currently selected cat into the slot; if the indexed write throws, the
            // cat is appended to the team instead.
            Player.Instance.GetInfo().pvpTeam[index] = StaticData.CatParams.Where(x => x.id == StaticData.gameInfo.currentSelectedCatId).First();
            
        }
        catch (System.Exception)
        {
            Player.Instance.GetInfo().pvpTeam.Add(StaticData.CatParams.Where(x => x.id == StaticData.gameInfo.currentSelectedCatId).First());
            
        }
    }

    public void CheckFoFightAvailability() {
        if (Player.Instance.GetInfo().pvpTeam.Count >= pvpTeamSize) {
            // Only the PREPARING state moves to FIND, so later calls with a full team leave the
            // button and state unchanged.
            if (state == BattlePhase.PREPARING && Player.Instance.GetInfo().pvpTeam.Count >= pvpTeamSize) {
                BattleViewController.GetInstance().MakeEnableFightButton(true);
                state = BattlePhase.FIND;
            } 
        } else {
            BattleViewController.GetInstance().MakeEnableFightButton(false);
        }
    }

    private void OnPlayerTeamChanged() {
        if (Player.Instance.GetInfo().pvpTeam.Count >= pvpTeamSize) {
            CloudBattleDataKeeper.UpdatePlayerInfo();
        }
    }

    private IEnumerator GetInfoAboutEnemyFromCloud(System.Threading.Tasks.Task<IEnumerable<Parse.ParseObject>> result) {
        // Polls every frame until the query task finishes, whatever its outcome.
        yield return new WaitUntil(() => result.IsCompleted);
        BattleViewController.GetInstance().ShowProgressDialog(false);
        // A failed or cancelled query counts as no player found.
        var enemyInfo = result.Status == System.Threading.Tasks.TaskStatus.RanToCompletion ? CloudBattleDataKeeper.ChooseEnemyForPlayer(result.Result) : null;
        if (enemyInfo == null) {            
            currEnemyInfo = new AIPlayer().GetInfo();
        } else {
            Analytics.LogEvent(_define.pvpEnemyFinded, null);
            currEnemyInfo = enemyInfo;
        }
        state = BattlePhase.READY;
        BattleViewController.GetInstance().UpdateMainButtonText(Localizator.GetTextValue("pvp_fight"));
        BattleViewController.GetInstance().ShowBattlePanel();
    }

}
