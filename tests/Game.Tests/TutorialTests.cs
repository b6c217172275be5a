using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The tutorial of a new player's first run, tapped through as a player would.
public class TutorialTests
{
    // A tap on a button once it is on screen.
    static void Tap(string button)
    {
        Host.RunFrames(1);
        GameObject.Find(button).GetComponent<Button>().onClick.Invoke();
    }

    // A swipe on the game view's cat, then the caught window's button back to the map.
    static void CatchTheCat()
    {
        Input.PressPointer(new Vector2(540, 600), Object.FindObjectOfType<ThrowDetector>().gameObject);
        Input.ReleasePointer(new Vector2(540, 1080));
        Host.RunFor(4);
        Tap("catchedCatWindow/okButton");
    }

    [Fact]
    public void ANewPlayerGoesFromTheComicsToTheEndOfTheTutorialAndARelaunchDoesNotShowItAgain()
    {
        string data = Launch.NewDataFolder();
        Program.Start(data);
        // StaticData.Init ran earlier in this process: this folder's first launch as the game records it.
        PlayerPrefs.SetInt(_define.firstRunKey, 0);
        StaticData.tutorial = true;
        StaticData.isComicsShown = StaticData.lurepartutorial = false;
        StaticData.AR_Enabled = true;
        StaticData.gameInfo.currentCatId = 1;
        var info = Player.Instance.GetInfo();
        info.sex = PlayerSex.NONE;
        info.playerCatsList.Clear();
        int balls = Decode.ToInt(info.playerBalls[StaticData.gameInfo.currentBall]);
        for (int i = 0; i < 1000 && GameObject.Find("page0") == null; i++)
            Host.RunFrames(1);

        var comics = Object.FindObjectOfType<MapComicsController>();
        for (int i = 0; i < 3; i++)
            comics.NextPage();
        var tutorial = TutorialManager.GetInstance();
        tutorial.CloseNpsDialog();
        Tap("choosePlayerWindow/FEMALE");
        Object.FindObjectOfType<ButtonHighlightGroup>().Approve();

        // the tutorial cat, in reach; its throws are free
        MapPlay.Tap(Object.FindObjectsOfType<Catchable>().Single());
        Assert.Equal(GameState.GAME_VIEW, CameraSceneController.GetInstance().State);
        CatchTheCat();
        Assert.Equal(1, info.playerCatsList[1]);
        Assert.Equal(balls, Decode.ToInt(info.playerBalls[StaticData.gameInfo.currentBall]));

        // a free lure: a tap on a cat it draws in reach (with this seed) catches that one too
        GameObject.Find("tutorialHintWindow").GetComponent<AlertDialog>().OnOkClick();
        UnityEngine.Random.InitState(9);
        Tap("createLureButton");
        Host.RunFor(4);
        MapPlay.Tap(Object.FindObjectsOfType<Catchable>().Single(x => x.IsAvailable()));
        Assert.Equal(GameState.GAME_VIEW, CameraSceneController.GetInstance().State);
        CatchTheCat();
        Assert.Equal(2, info.playerCatsList.Values.Sum());
        Host.RunFor(_define.lureLifeTimeForTutorial);
        Assert.Null(GameObject.FindGameObjectWithTag(_define.lureTag));

        Tap("footerBar/buttons/tab1");
        Assert.NotNull(GameObject.Find("collectionPanel"));
        tutorial.CloseNPCDialog3();
        int coins = Decode.ToInt(info.money);
        tutorial.OnCloseRewardWindow();
        GameObject.Find("tutorialEndedWindow").GetComponent<AlertDialog>().OnOkClick();

        Assert.False(StaticData.tutorial);
        var saved = Launch.Prefs(data)["Ints"];
        Assert.Equal(1, (int)saved[_define.tutorialKey]);
        Assert.Equal((int)PlayerSex.FEMALE, (int)saved[_define.sexKey]);
        Assert.Equal(coins + 1000, (int)saved[_define.moneyKey]);
        // the map again, as after any start
        Host.RunFor(10);
        Assert.True(World.GetInstance().isInited);

        string relaunch = Launch.Example(data, 10);
        Assert.Contains("MapLoadingProcess", relaunch);
        Assert.DoesNotContain("ComicsStart", relaunch);
    }
}
