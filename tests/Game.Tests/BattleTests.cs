/*
 * Drives the PvP battle scene through the host loop. Open resets the data, stores two cloud
 * players of strength 100 and 300, and loads the scene. Find presses the main button once to
 * search. Fight presses it again and ends the battle animation under a fixed random seed. The
 * tests check choosing a team, finding an opponent, the prizes of free and paid fights, and the
 * spending of attempts with the map's cooldown. Tests change StaticData.gameInfo only after Open,
 * which runs StaticData.Init.
 */
using System.Linq;
using Parse;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class BattleTests
{
    // The battle scene on a fresh data folder, with the player's team (cat ids) and two players in
    // the cloud: "first" with a team of strength 100, "second" with 300.
    static BattleViewController Open(params int[] team)
    {
        Host.Reset(Launch.NewDataFolder());
        Scenes.Register();
        StaticData.Init();
        // Maps each given id to its CatParams entry; First throws on an unknown id, and a call
        // with no ids leaves the team empty.
        Player.Instance.GetInfo().pvpTeam = team.Select(id => StaticData.CatParams.First(x => x.id == id)).ToList();
        StaticData.gameInfo.pvpBattlesCount = 5;
        Store("first", 100, 2, 3, 11);
        Store("second", 300, 69, 72, 51);
        // Initialised only after both rows are saved.
        CloudBattleDataKeeper.Init();
        Host.LoadScene("BattleScene");
        // One frame lets the scene's components start before the controller instance is read.
        Host.RunFrames(1);
        return BattleViewController.GetInstance();
    }

    static void Store(string name, int strength, params int[] team)
    {
        // The row's strength is given directly and is not computed from the team ids.
        var row = new ParseObject(CloudBattleDataKeeper.PlayersClass);
        row["name"] = name;
        row["sex"] = (int)PlayerSex.MALE;
        row["team"] = team;
        row["strength"] = strength;
        row.SaveAsync();
    }

    // The fight button: a search first, whose result comes in a coroutine.
    static PlayerInfo Find(BattleViewController view)
    {
        view.OnMainBattleButtonClick();
        // Two frames pass before the opponent is read, so the search coroutine has delivered its
        // result.
        Host.RunFrames(2);
        return BattleController.GetInstance().GetOpponent();
    }

    // A search, then the fight to the end of its animation, whose end event calls BattleView.Stop.
    // With seed 1 a fight by chance is lost (110 against 100) and a win brings no extra prize.
    static void Fight(BattleViewController view)
    {
        Find(view);
        // The second press starts the fight, now that the search has left the phase at READY.
        view.OnMainBattleButtonClick();
        // The seed is set after the fight starts and before Stop, so the outcome drawn from there
        // on is fixed.
        Random.InitState(1);
        // Calls Stop directly instead of waiting for the animation's end event.
        Object.FindObjectOfType<BattleView>().Stop();
    }

    static int Coins()
    {
        // Money is kept encoded; Decode.ToInt turns it back into the number.
        return Decode.ToInt(Player.Instance.GetInfo().money);
    }

    [Fact]
    public void ChoosingThreeCatsStoresTheTeamPublishesItAndEnablesTheSearch()
    {
        // Opened with an empty team, so the fight button starts disabled.
        var view = Open();
        foreach (int id in new[] { 1, 76, 19 })
            Player.Instance.GetInfo().playerCatsList[id] = 1;
        Assert.False(view.fightButton.interactable);

        // The first team slot's button opens the team choose panel.
        view.battlePanel.GetComponentInChildren<BattleCatElement>().GetComponentInChildren<Button>().onClick.Invoke();
        foreach (int id in new[] { 1, 76, 19 })
        {
            view.teamChoosePanel.GetComponentsInChildren<CatCollectionElement>().First(x => x.catID == id).GetComponent<Button>().onClick.Invoke();
            // A frame after each pick lets the panel settle before the next click.
            Host.RunFrames(1);
        }
        view.teamChoosePanel.SubmitTeamChanges();

        Assert.Equal(new[] { 1, 76, 19 }, Player.Instance.GetInfo().pvpTeam.Select(x => x.id));
        // Submitting publishes the team: exactly one cloud row now has strength 110, this team's
        // total.
        Assert.Equal(1, ParseObject.GetQuery(CloudBattleDataKeeper.PlayersClass).WhereEqualTo("strength", 110).CountAsync().Result);
        Assert.Equal(BattlePhase.FIND, BattleController.GetInstance().state);
        Assert.True(view.fightButton.interactable);
    }

    [Fact]
    public void TheEmptyPlayerViewShowsTheIconOfNone()
    {
        var view = Open(1, 76, 19);
        var enemy = view.battlePanel.GetComponentsInChildren<BattlePlayerInfoView>().First(x => x.playerType == PlayerType.ENEMY);
        // SetDefault clears the enemy view; its icon must then be the sprite for sex NONE.
        enemy.SetDefault();
        Assert.Same(StaticData.PlayerIconImages[PlayerSex.NONE], enemy.transform.Find("playerIconImage").GetComponent<Image>().sprite);
    }

    [Fact]
    public void TheSearchFindsTheStoredPlayerWithinThirtyPercent()
    {
        // A team of 110: "first" at 100 lies within 30 percent (77 to 143), while "second" at 300
        // does not.
        var enemy = Find(Open(1, 76, 19));
        Assert.Equal("first", enemy.name);
        Assert.Equal(100, enemy.pvpTeam.Sum(x => x.strength));
        Assert.Equal(BattlePhase.READY, BattleController.GetInstance().state);
    }

    [Fact]
    public void WithNoneInRangeEvenAWeakTeamGetsAnAIOpponentOfThreeCats()
    {
        // With three copies of cat 1, neither stored player is expected in range, so the
        // opponent's name comes from StaticData.AINames.
        var enemy = Find(Open(1, 1, 1));
        Assert.Contains(enemy.name, StaticData.AINames);
        Assert.Equal(3, enemy.pvpTeam.Count);
    }

    [Fact]
    public void AFreeBattleIsWonAndGrantsAQuarterOfTheEnemyStrength()
    {
        var view = Open(1, 76, 19);
        // One free battle: the fight is won, and the prize is 100 / 4 = 25 coins from "first",
        // spending the free battle.
        StaticData.gameInfo.pvpFreeBattlesCount = 1;
        Player.Instance.GetInfo().money = Base64Xor.Encode("0");
        Fight(view);
        Assert.Equal(25, Coins());
        Assert.Equal(0, StaticData.gameInfo.pvpFreeBattlesCount);
        Assert.True(view.winDialog.gameObject.activeSelf);
    }

    [Fact]
    public void WithoutFreeBattlesTheFightCanBeLostAndGrantsNothing()
    {
        var view = Open(1, 76, 19);
        // Without free battles the same seed gives the loss described at Fight.
        StaticData.gameInfo.pvpFreeBattlesCount = 0;
        Player.Instance.GetInfo().money = Base64Xor.Encode("0");
        Fight(view);
        Assert.True(view.loseDialog.gameObject.activeSelf);
        Assert.False(view.winDialog.gameObject.activeSelf);
        Assert.Equal(0, Coins());
    }

    [Fact]
    public void EachFightSpendsAnAttemptAndAtZeroTheMapRunsTheCooldown()
    {
        var view = Open(1, 76, 19);
        // The map's content is not this test's: a map holding only what runs the PvP cooldown.
        Host.RegisterScene("Map", () =>
        {
            var map = new GameObject("Map");
            map.AddComponent<PvPController>();
            map.AddComponent<PvPTimer>();
            map.AddComponent<CounterButton>();
        });
        // A fresh TimerInfo, so no cooldown is already running when the attempts reach zero.
        StaticData.gameInfo.pvpTimerInfo = new TimerInfo();
        StaticData.gameInfo.pvpBattlesCount = 2;
        StaticData.gameInfo.pvpFreeBattlesCount = 2;
        // With two attempts and two free battles, each win takes one attempt: 2 to 1, then 1 to 0.
        // Hiding the last win dialog then leaves for the Map scene.
        for (int left = 1; left >= 0; left--)
        {
            Fight(view);
            Assert.Equal(left, StaticData.gameInfo.pvpBattlesCount);
            view.winDialog.Hide();
            // A frame after hiding the dialog lets any scene change happen before the next fight
            // or check.
            Host.RunFrames(1);
        }
        Assert.Equal("Map", SceneManager.GetActiveScene().name);

        // As the map does on its start.
        PvPController.GetInstance().Init(Object.FindObjectOfType<PvPTimer>(), Object.FindObjectOfType<CounterButton>());
        PvPController.GetInstance().Resume();
        BaseTimerManager.GetInstance().Run();
        // Two seconds before the cooldown ends the attempts are still 0. Ten more seconds pass its
        // end and the count is back at 5.
        Host.RunFor(_define.pvpCoolDownTime - 2);
        Assert.Equal(0, StaticData.gameInfo.pvpBattlesCount);
        Host.RunFor(10);
        Assert.Equal(5, StaticData.gameInfo.pvpBattlesCount);

        // a cooldown started while battles are left, on a timer without its text and background
        PvPController.GetInstance().Init(new GameObject("bare").AddComponent<PvPTimer>(), Object.FindObjectOfType<CounterButton>());
        StaticData.isPvPTimerNeedActivate = true;
        PvPController.GetInstance().Resume();
    }
}
