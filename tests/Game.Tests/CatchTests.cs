/*
 * Plays a catch from the map. TapACat starts a map, sets the ball counts, spawns a common cat on a
 * free spot and taps it, switching to the game view. Throw swipes on the ThrowDetector and lets
 * the flight run. A Random.InitState before a throw fixes the catch roll. The tests cover a caught
 * cat with its XP, level and saved prefs, a round that times out with its offer of more time,
 * running out of balls, the AR gyro camera and the gold ball.
 */
using System;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The catch: a tap on a cat on the map, then throws in the game view.
public class CatchTests
{
    // The map with this many wool balls (and no others), then a tap on a cat in reach.
    static CatInfo TapACat(int wool, Action arrange = null)
    {
        var player = MapPlay.StartMap(Launch.NewDataFolder());
        // Counts are stored encoded. Silver and gold are set to zero, so the wool count alone
        // decides what can be thrown.
        Player.Instance.GetInfo().playerBalls[BallType.WOOL] = Base64Xor.Encode(wool.ToString());
        Player.Instance.GetInfo().playerBalls[BallType.SILVER] = Base64Xor.Encode("0");
        Player.Instance.GetInfo().playerBalls[BallType.GOLD] = Base64Xor.Encode("0");
        StaticData.gameInfo.currentBall = BallType.WOOL;
        // arrange runs after the map has started and before the tap, so its settings are in place
        // for this catch.
        if (arrange != null)
            arrange();
        var spot = MapPlay.FreeSpot(player.transform.position);
        // The generator takes a 2D position, so the spot's x and z are passed.
        ObjectGenerator.GetInstance().GenerateCatAtPos(Rarity.COMMON, new Vector2(spot.x, spot.z));
        // A frame for the spawned cat to appear before it is searched for.
        Host.RunFrames(1);
        // Picks the Catchable within one unit of the spot, which is the cat just spawned.
        MapPlay.Tap(Object.FindObjectsOfType<Catchable>().First(c => Vector3.Distance(c.transform.position, spot) < 1));
        Assert.Equal(GameState.GAME_VIEW, CameraSceneController.GetInstance().State);
        // The returned params are those of the cat the game view now holds.
        return StaticData.CatParams.First(x => x.id == StaticData.gameInfo.currentCatId);
    }

    // A swipe up of one inch on the shown view's swipe area: the ball flies onto the cat.
    static void Throw()
    {
        var swipe = Object.FindObjectOfType<ThrowDetector>();
        Input.PressPointer(new Vector2(540, 600), swipe.gameObject);
        // From y 600 to y 1080: a 480-pixel upward swipe ending the press.
        Input.ReleasePointer(new Vector2(540, 1080));
        // Two seconds for the ball's flight and its result.
        Host.RunFor(2);
    }

    static bool Shown(string name)
    {
        // GameObject.Find returns only active objects, so shown means active in the hierarchy.
        return GameObject.Find(name) != null;
    }

    static void Click(string button)
    {
        // Calls the button's onClick listeners directly, as a click would.
        GameObject.Find(button).GetComponent<Button>().onClick.Invoke();
    }

    [Fact]
    public void AWoolBallThatReachesTheCatCatchesItOnTheWinningRollTheCatchIsSavedAndTheMapFollowsThePlayerAgain()
    {
        int coins = 0;
        var cat = TapACat(10, () =>
        {
            StaticData.AR_Enabled = true;
            // Level 8 with 60 of 65 XP, so the cat's XP completes the level.
            Player.Instance.GetInfo().level = 8;
            StaticData.gameInfo.currentXp = 60;
            StaticData.gameInfo.nextLevelXp = 65;
            // Coins are read inside arrange, after the map start and before the catch.
            coins = Decode.ToInt(Player.Instance.GetInfo().money);
        });
        // The count before the catch, 0 for a cat never caught.
        int owned = Player.Instance.GetInfo().playerCatsList.ContainsKey(cat.id) ? Player.Instance.GetInfo().playerCatsList[cat.id] : 0;

        // the roll fails (below 0.5): the cat laughs (the draw that once gave the empty cat_0) and the round goes on
        UnityEngine.Random.InitState(11);
        Throw();
        Assert.Contains(GameObject.Find("catchObject/verbalText").GetComponent<Text>().text, Enumerable.Range(1, 10).Select(i => Localizator.GetTextValue("cat_" + i)));
        Assert.True(GameController.GetInstance().CheckState());
        // The miss spent one ball: 10 becomes 9.
        Assert.Equal(9, Decode.ToInt(Player.Instance.GetInfo().playerBalls[BallType.WOOL]));

        UnityEngine.Random.InitState(2);
        Throw();
        // Three more seconds for the catch window to open.
        Host.RunFor(3);

        Assert.False(GameController.GetInstance().CheckState());
        Assert.True(Shown("catchedCatWindow"));
        Assert.Equal(owned + 1, Player.Instance.GetInfo().playerCatsList[cat.id]);
        // 60 + the cat's XP passes 65 at level 8: level 9, the rest carried, 9 x 10 coins
        Assert.Equal(9, PlayerPrefs.GetInt(_define.levelKey));
        Assert.Equal(60 + cat.xp - 65, PlayerPrefs.GetInt(_define.xpKey));
        Assert.Equal(coins + 90, PlayerPrefs.GetInt(_define.moneyKey));
        // Two throws spent two balls: 10 becomes 8, both in the saved prefs and in memory.
        Assert.Equal(8, PlayerPrefs.GetInt(_define.woolBallKey));
        Assert.Equal(8, Decode.ToInt(Player.Instance.GetInfo().playerBalls[BallType.WOOL]));

        // back on the map, level 9's window is closed and a walk moves the player
        Click("catchedCatWindow/okButton");
        Host.RunFor(1);
        // The level-up window is closed through its OK handler.
        GameObject.Find("levelUpWindow").GetComponent<AlertDialog>().OnOkClick();
        var player = World.GetInstance().GetPlayer().transform;
        float x = player.position.x;
        MapPlay.Walk(100, 0);
        // A walk of 100 along x; one unit of tolerance either way.
        Assert.InRange(player.position.x - x, 99, 101);
    }

    [Fact]
    public void ARoundThatTimesOutOffersMoreTimeThenTheCatEscapes()
    {
        // With AR off, the game view uses the custom scene.
        StaticData.AR_Enabled = false;
        var cat = TapACat(10);
        Assert.True(Shown("CustomGameScene"));
        Assert.False(Shown("ARGameScene"));

        // After catchTime seconds the round offers more time, and the round is still on.
        Host.RunFor(cat.catchTime);
        Assert.True(Shown("AddTimeWindow"));
        Assert.True(GameController.GetInstance().CheckState());

        // a video gives the first retry time
        Click("AddTimeWindow/addTimeButton");
        Assert.False(Shown("AddTimeWindow"));
        // Two seconds before firstRetryTime ends the offer is not back; after them it is.
        Host.RunFor(_define.firstRetryTime - 2);
        Assert.False(Shown("AddTimeWindow"));
        Host.RunFor(2);
        Assert.True(Shown("AddTimeWindow"));

        // Letting go ends the round as a loss.
        Click("AddTimeWindow/letGoButton");
        Assert.False(GameController.GetInstance().CheckState());
        Assert.True(Shown("lostCatWindow"));
        Assert.False(Shown("catchedCatWindow"));
    }

    [Fact]
    public void WithNoBallsTheRoundWaitsForAVideoThatGivesFiveWoolBallsAndGoesOn()
    {
        TapACat(0);
        Assert.True(Shown("GameViewController/addBallsButton"));
        float time = StaticData.gameInfo.time;
        Host.RunFor(3);
        // While the add-balls button shows, the round's time does not run down.
        Assert.Equal(time, StaticData.gameInfo.time);

        GameViewController.GetInstance().ClickAddBallButton();

        Assert.Equal(5, Decode.ToInt(Player.Instance.GetInfo().playerBalls[BallType.WOOL]));
        Assert.False(Shown("GameViewController/addBallsButton"));
        Assert.True(Shown("BallSwitchController/buttons"));
        Throw();
        // The video's five balls, less one throw: 4.
        Assert.Equal(4, Decode.ToInt(Player.Instance.GetInfo().playerBalls[BallType.WOOL]));
        Assert.True(StaticData.gameInfo.time < time);

        // out of balls again after a miss: the offer's second countdown ends the round once
        int ended = 0;
        GameViewController.GetInstance().OnAddBallTimerEnded += () => ended++;
        Player.Instance.GetInfo().playerBalls[BallType.WOOL] = Base64Xor.Encode("1");
        // A throw backwards misses and spends the last ball, so the offer shows again.
        ThrowController.GetInstance().Throw(-Vector3.forward, 5f);
        Assert.True(Shown("GameViewController/addBallsButton"));
        // After timeForAdBalls the offer's countdown ends the round once, counted through
        // OnAddBallTimerEnded.
        Host.RunFor(_define.timeForAdBalls);
        Assert.Equal(1, ended);
    }

    [Fact]
    public void InTheARViewTheGyroTurnsTheCameraByItsRatePerSecond()
    {
        StaticData.AR_Enabled = true;
        TapACat(10);
        Device.gyroRotationRate = new Vector3(0f, 0.1f, 0f);
        Host.RunFor(1);
        // The rate is reset so the angle read reflects exactly one second of turning.
        Device.gyroRotationRate = Vector3.zero;
        // 0.1 a second at sensitivity 50: 5 degrees, turned the other way
        Assert.InRange(GameObject.Find("ARCamera").transform.eulerAngles.y, 354.5f, 355.5f);
    }

    [Fact]
    public void TheChosenBallTypeIsTheOneThrownAndAGoldBallCatchesAtOnce()
    {
        TapACat(5, () => Player.Instance.GetInfo().playerBalls[BallType.GOLD] = Base64Xor.Encode("1"));
        // The button ball2 selects the gold ball.
        Click("BallSwitchController/buttons/ball2");
        Assert.Equal(BallType.GOLD, StaticData.gameInfo.currentBall);
        UnityEngine.Random.InitState(1);
        Throw();
        Assert.True(Shown("catchedCatWindow"));
        // Gold went from 1 to 0 and wool stayed at 5: only the chosen ball type was spent.
        Assert.Equal(0, Decode.ToInt(Player.Instance.GetInfo().playerBalls[BallType.GOLD]));
        Assert.Equal(5, Decode.ToInt(Player.Instance.GetInfo().playerBalls[BallType.WOOL]));
    }
}
