/*
 * Tests achievements and daily quests on the map at level 3. Map points Serializator's quest and
 * achievement files into the test's folder and clears AchievmentManager's singleton by reflection
 * before starting. GameView puts the camera scene into the catch view with a chosen stock of
 * balls, and Throw sends one ball and waits for the next. The list Map returns is the manager's
 * own, so tests add to, clear and read it and see the manager's changes. Host.RunFor advances game
 * time so quest checks, cooldowns and lifetimes run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Achievements and daily quests, advanced by the player's throws and catches.
public class QuestTests
{
    static int Balls(BallType type)
    {
        // Ball counts are stored Base64Xor-encoded per BallType and decoded here to ints.
        return Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[type]));
    }

    static DailyQuest Quest(PlayerAction act)
    {
        // Wraps the first QuestStore entry with that action, so the same act always gives the same
        // quest.
        return new SimpleDailyQuest(StaticData.QuestStore.First(x => x.act == act));
    }

    // The map at level 3 with the last quest given `ago` seconds back (0: none ever), none held then.
    // The quest and achievement files go to this data folder and the achievements are loaded anew,
    // as in a process of its own.
    static List<DailyQuest> Map(string data, long ago)
    {
        // Each tuple pairs a private static path field with a file name; the path is folder plus
        // name by plain concatenation, so the names carry their leading slash.
        foreach (var file in new[] { ("achievPath", "/achievs.wzd"), ("dailyQuestPath", "/daily_quests.wzd") })
            typeof(Serializator).GetField(file.Item1, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, data + file.Item2);
        typeof(AchievmentManager).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        MapPlay.StartMap(data, () =>
        {
            Player.Instance.GetInfo().level = 3;
            // Zero stays zero so no quest counts as ever given; any other value puts the last
            // quest that many seconds before now, so 60 gives now minus 60.
            StaticData.lastDailyQuestTime = ago == 0 ? 0 : ConnectionManager.GetTime() - ago;
        });
        var quests = DailyQuestManager.GetInstance().GetQuests();
        // A quest handed out during the start is dropped so tests begin empty, except with ago 0,
        // where that first quest is what the test checks.
        if (ago != 0)
            quests.Clear();
        return quests;
    }

    // The catch view of cat 1, throwing the given balls.
    static void GameView(BallType ball, int count)
    {
        // Only the chosen type gets count and the other two get 0, so every throw draws from one
        // stock.
        foreach (BallType type in new[] { BallType.WOOL, BallType.SILVER, BallType.GOLD })
            Player.Instance.GetInfo().playerBalls[type] = Base64Xor.Encode((type == ball ? count : 0).ToString());
        StaticData.gameInfo.currentBall = ball;
        StaticData.gameInfo.currentCatId = 1;
        // Setting GAME_VIEW and running one frame brings the catch view up before any throw.
        CameraSceneController.GetInstance().State = GameState.GAME_VIEW;
        Host.RunFrames(1);
    }

    // A throw away from the cat (the swipe's call); the next ball is ready 0.3 s later.
    static void Throw()
    {
        ThrowController.GetInstance().Throw(-Vector3.forward, 5f);
        // 0.4 s covers the 0.3 s reload with a little spare.
        Host.RunFor(0.4f);
    }

    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void CatchingTheFirstCatCompletesAchievementSixAndClosingItsWindowGrantsFiveWoolBallsOnce()
    {
        Map(Launch.NewDataFolder(), 60);
        foreach (var ach in AchievmentManager.GetInstance().GetAchievs())
        {
            // Every achievement except id 6 is marked done and all counts are zeroed, so only id 6
            // can complete.
            ach.completed = ach.id != 6;
            ach.currCount = 0;
        }
        GameView(BallType.GOLD, 1);

        // a gold ball catches half a second after any throw
        Throw();
        // Five seconds let the catch resolve and both windows open.
        Host.RunFor(5);

        Assert.True(Shown("catchedCatWindow"));
        Assert.True(Shown("getAchieveWindow"));
        Assert.Empty(AchievmentManager.GetInstance().GetIncompletedAchievs());
        // Completion alone grants nothing; the five wool balls come when the window is closed.
        Assert.Equal(0, Balls(BallType.WOOL));

        var window = GameObject.Find("getAchieveWindow").GetComponent<AlertDialog>();
        window.OnOkClick();
        Assert.False(Shown("getAchieveWindow"));
        Assert.Equal(5, Balls(BallType.WOOL));
        // The grant also writes the count to PlayerPrefs under woolBallKey.
        Assert.Equal(5, PlayerPrefs.GetInt(_define.woolBallKey));
        // Showing the same window again and closing it adds nothing, so the reward is paid only
        // once.
        window.Show();
        window.OnOkClick();
        Assert.Equal(5, Balls(BallType.WOOL));
    }

    [Fact]
    public void AQuestCompletedWhileTheCameraIsOffIsKeptForLater()
    {
        var quests = Map(Launch.NewDataFolder(), 60);
        StaticData.isNeedCompleteQuestPopup = false;
        quests.Add(Quest(PlayerAction.SPEND_BALL));
        quests[0].currCount = quests[0].necessCount - 1;
        // The popup flag is cleared, the SPEND_BALL quest is one short of its target and the
        // camera is off, so a single message completes the quest.
        Camera.main.gameObject.SetActive(false);

        DailyQuestManager.GetInstance().ReceiveMsg(PlayerAction.SPEND_BALL);

        Assert.True(StaticData.isNeedCompleteQuestPopup);
        // With no camera the window stays closed and only the flag records the pending popup.
        Assert.False(Shown("completeQuestWindow"));
    }

    [Fact]
    public void TheAchievementsPanelOpensFromLevelFiveAndATapShowsAnAchievementsProgress()
    {
        Map(Launch.NewDataFolder(), 60);
        var ach = AchievmentManager.GetInstance().GetAchievs().First(x => x.id == 4);
        ach.currCount = 7;
        ach.completed = false;
        Player.Instance.GetInfo().level = 4;
        UIController.GetInstance().ShowAchievePanel();
        Assert.True(Shown("messageWindow"));
        // Below level 5 the call shows a message window instead of the panel.
        Assert.False(Shown("achievePanel"));

        Player.Instance.GetInfo().level = 5;
        UIController.GetInstance().ShowAchievePanel();
        Object.FindObjectsOfType<AchievementElement>().Single(x => x.id == 4).GetComponent<Button>().onClick.Invoke();
        // The detail shows current over needed, 7/500 for achievement 4.
        Assert.Contains("7/500", GameObject.Find("achieveDetailWindow").GetComponentsInChildren<Text>().Select(x => x.text));
    }

    [Fact]
    public void ASpendBallQuestOfFiftyCompletesAfterFiftyThrowsAndGrantsThreeSilverBalls()
    {
        var quests = Map(Launch.NewDataFolder(), 60);
        quests.Add(Quest(PlayerAction.SPEND_BALL));
        // Sixty wool balls leave ten after fifty throws.
        GameView(BallType.WOOL, 60);

        for (int i = 0; i < 49; i++)
            Throw();
        // After 49 throws the quest is one short and no window is shown yet.
        Assert.Equal(49, quests[0].currCount);
        Assert.False(Shown("completeQuestWindow"));
        Throw();

        // The fiftieth throw completes the quest and removes it from the list, and 60 minus 50
        // leaves 10 wool.
        Assert.Empty(quests);
        Assert.Equal(10, Balls(BallType.WOOL));
        Assert.Equal(0, Balls(BallType.SILVER));
        // The three silver balls are paid only when takeRewardButton is pressed.
        GameObject.Find("completeQuestWindow/takeRewardButton").GetComponent<Button>().onClick.Invoke();
        Assert.False(Shown("completeQuestWindow"));
        Assert.Equal(3, Balls(BallType.SILVER));
    }

    [Fact]
    public void QuestsAndAchievementProgressSurviveARelaunch()
    {
        string data = Launch.NewDataFolder();
        // level 3 after the tutorial opens the quests with a first one
        var quests = Map(data, 0);
        Assert.Single(quests);
        Assert.True(Shown("getQuestWindow"));
        // The start's quest is swapped for a SPEND_BALL quest so the three throws count toward it.
        quests[0] = Quest(PlayerAction.SPEND_BALL);
        var spent = AchievmentManager.GetInstance().GetAchievs().First(x => x.id == 4);
        // Achievement 4 is reset so its count after three throws is exactly 3.
        spent.currCount = 0;
        spent.completed = false;
        GameView(BallType.WOOL, 10);
        Throw();
        Throw();
        Throw();
        // the phone sends the game to the background, then it is closed
        Host.Pause(true);
        // The pause before Quit is the order a phone gives; the saved files must then hold the
        // progress.
        Host.Quit();

        // a relaunch after the cooldown gives a second quest beside the first
        var prefs = Launch.Prefs(data);
        // questTime is set a full cooldown back, and Example then runs twenty seconds in its own
        // process on the same folder.
        prefs["Strings"][_define.questTime] = (ConnectionManager.GetTime() - _define.dailyQuestCdTime).ToString();
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), prefs.ToString());
        Launch.Example(data, 20);

        // This process's path fields still point into the folder, so Serializator reads the files
        // the relaunch wrote: the kept quest with 3 throws and achievement 4 at 3.
        var saved = Serializator.LoadDailyQuests();
        Assert.Equal(2, saved.Count);
        Assert.Equal(3, saved[0].currCount);
        Assert.Equal(3, Serializator.LoadAchivs().First(x => x.id == 4).currCount);
    }

    [Fact]
    public void ANewQuestIsNotTheFirstOneHeldOver()
    {
        var quests = Map(Launch.NewDataFolder(), 60);
        foreach (var info in StaticData.QuestStore)
        {
            quests.Clear();
            quests.Add(new SimpleDailyQuest(info));
            // Each round holds one quest and ends the cooldown; the fixed seed keeps the draw
            // repeatable, and the new quest must differ from the held one for every QuestStore
            // entry.
            StaticData.lastDailyQuestTime -= _define.dailyQuestCdTime;
            UnityEngine.Random.InitState(1);
            Host.RunFor(60);
            Assert.NotEqual(info.id, quests[1].id);
        }
    }

    [Fact]
    public void AQuestPastItsLifetimeIsDropped()
    {
        var quests = Map(Launch.NewDataFolder(), 60);
        var young = Quest(PlayerAction.FIND_MONEY);
        quests.Add(Quest(PlayerAction.FIND_BALL));
        quests.Add(young);
        // Aging the first quest by a full lifetime makes the next check drop it while young stays.
        quests[0].beginTime -= _define.dailyQuestLifeTime;

        // the next check, a minute on
        Host.RunFor(60);

        // Same checks that the survivor is the very object added, not an equal copy.
        Assert.Same(young, quests.Single());
    }

    [Fact]
    public void ANewQuestComesOnlyAfterTheCooldownAndWhileFewerThanThreeAreHeld()
    {
        var quests = Map(Launch.NewDataFolder(), _define.dailyQuestCdTime - 120);
        Host.RunFor(60);
        // The last quest lies 120 s short of the cooldown, so a minute later none is given.
        Assert.Empty(quests);

        // Moving back 120 s more ends the cooldown, and the new quest resets lastDailyQuestTime to
        // within the last minute.
        StaticData.lastDailyQuestTime -= 120;
        Host.RunFor(60);
        Assert.Single(quests);
        Assert.True(Shown("getQuestWindow"));
        Assert.InRange(ConnectionManager.GetTime() - StaticData.lastDailyQuestTime, 0, 60);

        quests.Add(Quest(PlayerAction.FIND_BALL));
        quests.Add(Quest(PlayerAction.FIND_MONEY));
        // Three quests are now held, so with the cooldown over again no fourth is given.
        StaticData.lastDailyQuestTime -= _define.dailyQuestCdTime;
        Host.RunFor(60);
        Assert.Equal(3, quests.Count);
    }
}
