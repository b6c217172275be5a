using System;
using System.IO;
using System.Linq;
using Map;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The wheel of fortune, the minigames screen with its attempts and cooldowns, the seasonal stock.
public class FortuneTests
{
    static int Count(string encoded)
    {
        return Convert.ToInt32(Base64Xor.Decode(encoded));
    }

    static int[] Counts()
    {
        var info = Player.Instance.GetInfo();
        return new[] { Count(info.playerBalls[BallType.WOOL]), Count(info.playerBalls[BallType.SILVER]), Count(info.playerBalls[BallType.GOLD]),
            Count(info.luckyTicketCount), Count(info.lureCount), Count(info.money) };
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
        Assert.Equal(0, spent[3]);
        Assert.Null(Object.FindObjectOfType<PrizeDetailWindow>());

        Host.RunFor(10);
        int key = Object.FindObjectOfType<WheelOfFortune>().GetResult();
        Assert.InRange(key, 1, 10);
        var won = Counts();
        // the drawn key's prize once more gives the same difference again: that prize was granted
        StaticData.FortunePrizes[key].GetReward();
        var again = Counts();
        Assert.Equal(won.Zip(spent, (a, b) => a - b), again.Zip(won, (a, b) => a - b));
        Assert.NotEqual(spent, won);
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

        Dordevel.Dordevel.VideoAvailable = false;
        panel.GetFreeTicketsButtonClick();
        Dordevel.Dordevel.VideoAvailable = true;
        Assert.Equal(Localizator.GetTextValue(_define.noAvailableAdv), alert.GetComponentInChildren<LocalizedText>().text);
        Assert.Equal(0, Counts()[3]);
        panel.GetFreeTicketsButtonClick();
        Assert.InRange(Counts()[3], 1, 3);
    }

    // The battles and the match-3 game spend the attempts and ask for the cooldown as they do.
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
        Player.Instance.GetInfo().level = 12;
        UIController.GetInstance().ShowMiniGamesPanel();
        Host.RunFor(2);
        var screen = Object.FindObjectOfType<MinigamesViewController>();
        Assert.StartsWith("29:", screen.time.text);
        Assert.StartsWith("29:", screen.timem3.text);
        Assert.True(screen.cooldown.activeSelf && screen.cooldownm3.activeSelf);
        Assert.Equal(0, screen.match3PanelAttempts.GetComponentsInChildren<RectTransform>().Length - 1);

        MapController.GetInstance().BackToMenu();
        Host.Quit();
        var prefs = Launch.Prefs(data);
        foreach (string key in new[] { _define.pvpTimerInfo, _define.match3TimerInfo })
        {
            var saved = ((string)prefs["Strings"][key]).Split(';');
            prefs["Strings"][key] = (long.Parse(saved[0]) - _define.match3CoolDownTime) + ";" + saved[1];
        }
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), prefs.ToString());

        Launch.Example(data, 20);
        prefs = Launch.Prefs(data);
        Assert.Equal(5, (int)prefs["Ints"][_define.pvpCountKey]);
        Assert.Equal(5, (int)prefs["Ints"][_define.match3CountKey]);
    }
}
