/*
 * Covers the wheel of fortune, the minigames screen with its attempts and cooldowns, the match-3
 * entry and the Halloween stock. Counts gives six decoded resources in a fixed order (wool,
 * silver, gold, tickets, lures, money), so a grant shows as a difference between snapshots.
 * OpenWheel starts a map at level 7 with a given ticket count and opens the wheel. The cooldown
 * tests either move the saved timer starts back by a full cooldown and relaunch, or let the host
 * clock run a cooldown out on the map.
 */
using System;
using System.IO;
using System.Linq;
using Map;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The wheel of fortune, the minigames screen with its attempts and cooldowns, the seasonal stock.
public class FortuneTests
{
    static int[] Counts()
    {
        var info = Player.Instance.GetInfo();
        return new[] { Decode.ToInt(info.playerBalls[BallType.WOOL]), Decode.ToInt(info.playerBalls[BallType.SILVER]), Decode.ToInt(info.playerBalls[BallType.GOLD]),
            Decode.ToInt(info.luckyTicketCount), Decode.ToInt(info.lureCount), Decode.ToInt(info.money) };
    }

    static WheelOfFortunePanel OpenWheel(int tickets)
    {
        MapPlay.StartMap(Launch.NewDataFolder());
        Player.Instance.GetInfo().level = 7;
        Player.Instance.GetInfo().luckyTicketCount = Base64Xor.Encode(tickets.ToString());
        UIController.GetInstance().ShowWheelFortunePanel();
        Host.RunFrames(1);
        return Object.FindObjectOfType<WheelOfFortunePanel>();
    }

    [Fact]
    public void ASpinWithATicketSpendsItAndGrantsThePrizeOfTheDrawnKey()
    {
        var panel = OpenWheel(1);
        panel.Play();
        var spent = Counts();
        // Index 3 is tickets: the spin spent the only one before any prize window opened.
        Assert.Equal(0, spent[3]);
        Assert.Null(Object.FindObjectOfType<PrizeDetailWindow>());

        // Ten seconds for the wheel to stop and grant its prize.
        Host.RunFor(10);
        int key = Object.FindObjectOfType<WheelOfFortune>().GetResult();
        Assert.InRange(key, 1, 10);
        var won = Counts();
        // the drawn key's prize once more gives the same difference again: that prize was granted
        StaticData.FortunePrizes[key].GetReward();
        var again = Counts();
        // Granting the drawn prize again adds the same as the spin did. For example, a prize of 3
        // wool gives +3 wool in both differences.
        Assert.Equal(won.Zip(spent, (a, b) => a - b), again.Zip(won, (a, b) => a - b));
        Assert.NotEqual(spent, won);
        // The prize window shows the reward's text.
        Assert.Contains(StaticData.FortunePrizes[key].reward.ToString(), Object.FindObjectOfType<PrizeDetailWindow>().GetComponentsInChildren<Text>().Select(t => t.text));
    }

    [Fact]
    public void WithoutTicketsTheAlertOffersTheTicketShopAndAVideoGivesOneToThree()
    {
        var panel = OpenWheel(0);
        panel.Play();
        var alert = GameObject.Find("alertWindow").GetComponent<AlertDialog>();
        Assert.Equal(Localizator.GetTextValue(_define.noAvailableItems), alert.GetComponentInChildren<LocalizedText>().text);
        alert.OnOkClick();
        Assert.True(GameObject.Find("shopPanel").activeSelf);
        Assert.Equal(0, Counts()[3]);

        // Videos are off for one click, then back on for the click that follows.
        Dordevel.Dordevel.VideoAvailable = false;
        panel.GetFreeTicketsButtonClick();
        Dordevel.Dordevel.VideoAvailable = true;
        Assert.Equal(Localizator.GetTextValue(_define.noAvailableAdv), alert.GetComponentInChildren<LocalizedText>().text);
        Assert.Equal(0, Counts()[3]);
        panel.GetFreeTicketsButtonClick();
        // A video grants between 1 and 3 tickets.
        Assert.InRange(Counts()[3], 1, 3);
    }

    // as the battles and the match-3 game leave them when the attempts are spent
    [Fact]
    public void TheMinigamesScreenShowsTheCooldownsAndOneThatRanOutWhileClosedRefillsOnTheNextLaunch()
    {
        string data = Launch.NewDataFolder();
        MapPlay.StartMap(data, () =>
        {
            StaticData.gameInfo.pvpBattlesCount = 0;
            StaticData.gameInfo.match3BattlesCount = 0;
            StaticData.isPvPTimerNeedActivate = StaticData.isMatch3TimerNeedActivate = true;
        });
        Player.Instance.GetInfo().level = 6;
        UIController.GetInstance().ShowMiniGamesPanel();
        Host.RunFor(2);
        var screen = Object.FindObjectOfType<MinigamesViewController>();
        // Two seconds in, both timers show a minutes part of 29.
        Assert.StartsWith("29:", screen.time.text);
        Assert.StartsWith("29:", screen.timem3.text);
        Assert.True(screen.cooldown.activeSelf && screen.cooldownm3.activeSelf);
        // GetComponentsInChildren includes the panel's own RectTransform, so minus one counts the
        // attempt markers: none.
        Assert.Equal(0, screen.match3PanelAttempts.GetComponentsInChildren<RectTransform>().Length - 1);
        // at level 6 the wheel (level 7) is locked, match-3 (level 5) is not
        Assert.True(screen.wheelfortune.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(screen.match3.transform.GetChild(2).gameObject.activeSelf);

        // Leaving to the menu and quitting saves the running timers to the prefs file.
        MapController.GetInstance().BackToMenu();
        Host.Quit();
        // this process is done with its cooldowns
        StaticData.gameInfo.pvpTimerInfo = new TimerInfo();
        StaticData.gameInfo.match3TimerInfo = new TimerInfo();
        var prefs = Launch.Prefs(data);
        foreach (var (key, cooldown) in new[] { (_define.pvpTimerInfo, _define.pvpCoolDownTime), (_define.match3TimerInfo, _define.match3CoolDownTime) })
        {
            var saved = ((string)prefs["Strings"][key]).Split(';');
            // The saved start is moved back by a whole cooldown, so on relaunch the cooldown has
            // run out while the game was closed.
            prefs["Strings"][key] = (long.Parse(saved[0]) - cooldown) + ";" + saved[1];
        }
        // StaticData.Init runs once a process: mark the first run as done
        prefs["Ints"][_define.firstRunKey] = 0;
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), prefs.ToString());

        Launch.Example(data, 20);
        prefs = Launch.Prefs(data);
        // Both minigames are refilled to 5 attempts.
        Assert.Equal(5, (int)prefs["Ints"][_define.pvpCountKey]);
        Assert.Equal(5, (int)prefs["Ints"][_define.match3CountKey]);
    }

    [Fact]
    public void ACooldownRunningOnTheMapRefillsTheAttemptsAtItsEnd()
    {
        MapPlay.StartMap(Launch.NewDataFolder(), () =>
        {
            StaticData.gameInfo.match3BattlesCount = 0;
            // The cooldown is 3 seconds from its end, last checked now.
            StaticData.gameInfo.match3TimerInfo.currTimerTick = _define.match3CoolDownTime - 3;
            StaticData.gameInfo.match3TimerInfo.lastTimeChecked = ConnectionManager.GetTime();
        });
        Assert.Equal(0, StaticData.gameInfo.match3BattlesCount);
        // unlocked, the match-3 button stays off while its cooldown runs and the other has none
        Player.Instance.GetInfo().level = 12;
        UIController.GetInstance().ShowMiniGamesPanel();
        Host.RunFrames(1);
        Assert.False(Object.FindObjectOfType<MinigamesViewController>().match3.interactable);
        // Five seconds pass the end: the attempts refill to 5 and lastTimeChecked is reset to 0.
        Host.RunFor(5);
        Assert.Equal(5, StaticData.gameInfo.match3BattlesCount);
        Assert.Equal(0, StaticData.gameInfo.match3TimerInfo.lastTimeChecked);
    }

    [Fact]
    public void TheMatch3ButtonOpensItsSceneOnlyWhileAttemptsRemain()
    {
        MapPlay.StartMap(Launch.NewDataFolder());
        StaticData.gameInfo.match3BattlesCount = 0;
        MapViewController.GetInstance().OnMatch3ButtonClick();
        Host.RunFrames(1);
        // With no attempts the click stays on the map.
        Assert.Equal("map", SceneManager.GetActiveScene().name);

        StaticData.gameInfo.match3BattlesCount = 5;
        MapViewController.GetInstance().OnMatch3ButtonClick();
        Host.RunFrames(1);
        Assert.Equal("Match3Scene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WithinTheStocksSpanItsCatsAreOpenForTheMapAndACaughtOneClosesAgain()
    {
        MapPlay.StartMap(Launch.NewDataFolder());
        long now = ConnectionManager.GetTime();
        // A stock that started a minute ago and ends in a minute.
        new HalloweenStock(1, now - 60, now + 60, true).BeginStock();
        Assert.All(StaticData.CatParams.Where(x => x.id >= 65 && x.id <= 69), x => Assert.True(x.available));

        ObjectGenerator.GetInstance().GenerateCatAtPos(Rarity.UNIQUE, new Vector2(40, 40));
        // The 2D position (40, 40) becomes (40, 0, 40) in the world.
        int id = Object.FindObjectsOfType<Catchable>().First(x => x.transform.position == new Vector3(40, 0, 40)).GetItemInfo().itemId;
        Assert.InRange(id, 65, 69);

        StaticData.gameInfo.currentCatId = id;
        // The catch is simulated directly: the cat is set as current and the game view shown, with
        // no throw.
        CameraSceneController.GetInstance().State = GameState.GAME_VIEW;
        Host.RunFrames(1);
        ObjectCatchController.GetInstance().OnObjectCatched();
        Assert.False(StaticData.CatParams.First(x => x.id == id).available);
        // and stays closed when the stock begins again at the next start
        new HalloweenStock(1, now - 60, now + 60, true).BeginStock();
        // The caught cat stays closed; the other four open again.
        Assert.Equal(4, StaticData.CatParams.Count(x => x.id >= 65 && x.id <= 69 && x.available));
        Assert.False(StaticData.CatParams.First(x => x.id == id).available);

        // StaticData lives on in this process: the other tests get the cats closed again
        for (int i = 64; i < 69; i++)
        {
            var cat = StaticData.CatParams[i];
            cat.available = false;
            // The changed copy is stored back, since if CatInfo is a struct, cat is only a copy.
            StaticData.CatParams[i] = cat;
        }
    }
}
