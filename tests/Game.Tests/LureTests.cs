/*
 * Tests the lure. StartWithLures starts the map with a chosen lure count, and the tests spend a
 * lure from MapViewController. They check the lured cats that appear around the player, the end of
 * the lure after _define.lureLifeTime and the shop opening when no lures are left. They also check
 * how the saved lure timer carries the remaining time across a pause, a quit and a relaunch
 * through Launch.Example. Lure counts are stored as Base64Xor-encoded strings, so StartWithLures
 * and Lures convert them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Map;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LureTests
{
    static AnimatedPlayer StartWithLures(string data, int lures)
    {
        // The count is set in the arrange step, after Program.Start and before the map is built,
        // so the map UI starts from it.
        return MapPlay.StartMap(data, () => Player.Instance.GetInfo().lureCount = Base64Xor.Encode(lures.ToString()));
    }

    static int Lures()
    {
        return Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().lureCount));
    }

    static CounterButton Button()
    {
        return GameObject.Find("createLureButton").GetComponent<CounterButton>();
    }

    [Fact]
    public void ALureSpendsOneDrawsTheTwoRareCatsNearThePlayerAndEndsWithTheButtonBack()
    {
        var player = StartWithLures(Launch.NewDataFolder(), 2);
        // The catchables present before the click are kept so the ones the lure adds can be told
        // apart.
        var before = Object.FindObjectsOfType<Catchable>().ToList();
        Vector3 at = player.transform.position;

        MapViewController.GetInstance().OnCreateLureButtonClick();
        Assert.Equal(1, Lures());
        Assert.False(Button().interactable);
        Assert.True(Decoy.GetInstance().IsLureActive());

        // One second before the lifetime runs out, the lure object must still exist.
        Host.RunFor(_define.lureLifeTime - 1);
        Assert.NotNull(GameObject.FindGameObjectWithTag(_define.lureTag));
        var lured = Object.FindObjectsOfType<Catchable>().Where(x => !before.Contains(x)).ToList();
        // Each lured item must be a cat within 70 world units of the player's starting spot on
        // both x and z.
        Assert.All(lured, x => Assert.True(x.itemType == SpawnItemType.CAT
            && Mathf.Abs(x.transform.position.x - at.x) <= 70 && Mathf.Abs(x.transform.position.z - at.z) <= 70));
        // Rarity is looked up in StaticData.CatParams by the item's itemId, and at least two lured
        // cats must be RARE.
        Assert.True(lured.Count(x => StaticData.CatParams.First(c => c.id == x.GetItemInfo().itemId).rarity == Rarity.RARE) >= 2);

        // Two more seconds carry past the lifetime, so the lure object is gone and the button
        // works again.
        Host.RunFor(2);
        Assert.Null(GameObject.FindGameObjectWithTag(_define.lureTag));
        Assert.False(Decoy.GetInstance().IsLureActive());
        Assert.True(Button().interactable);
        // counterText is private, so reflection reads the label, which must show the one lure left
        // of the two.
        var counter = (Text)typeof(CounterButton).GetField("counterText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Button());
        Assert.Equal("1", counter.text);
    }

    [Fact]
    public void WithNoLuresTheAlertOpensTheShopsLureSection()
    {
        StartWithLures(Launch.NewDataFolder(), 0);

        MapViewController.GetInstance().OnCreateLureButtonClick();
        // Confirming the no-lures alert is what opens the shop.
        GameObject.Find("alertWindow").GetComponent<AlertDialog>().OnOkClick();

        Assert.Null(GameObject.FindGameObjectWithTag(_define.lureTag));
        var shop = GameObject.Find("shopPanel");
        Assert.NotNull(shop);
        // The scroll content sits at y 1700, the position this test treats as the lure section.
        Assert.Equal(new Vector2(0, 1700), shop.GetComponentInChildren<ScrollRect>().content.anchoredPosition);
    }

    // The saved lure timer "lastTimeChecked;tick", its lastTimeChecked moved back by `away` seconds.
    static void MoveBack(string data, long away)
    {
        var prefs = Launch.Prefs(data);
        var saved = prefs["Strings"][_define.lureTimerInfo].ToString().Split(';');
        // Only the first field is shifted, so the next launch sees that much more time gone; for
        // example "1000;5" with away 10 becomes "990;5".
        prefs["Strings"][_define.lureTimerInfo] = (long.Parse(saved[0]) - away) + ";" + saved[1];
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), prefs.ToString());
    }

    [Fact]
    public void ALureGoesOnThroughThePhonesBackgroundAndAfterTheAppClosesOnTheMap()
    {
        string data = Launch.NewDataFolder();
        StartWithLures(data, 2);
        MapViewController.GetInstance().OnCreateLureButtonClick();
        // 30 s in the background count as lure time
        Host.Pause(true);
        // One paused frame lets the game record the pause before lastTimeChecked is moved back 30
        // seconds.
        Host.RunFrames(1);
        StaticData.gameInfo.lureTimerInfo.lastTimeChecked -= 30;
        Host.Pause(false);
        Host.RunFor(10);
        Assert.NotNull(GameObject.FindGameObjectWithTag(_define.lureTag));
        Host.Quit();
        // Resetting the in-process timer leaves the saved prefs as the only record, so the
        // relaunch works from them alone.
        StaticData.gameInfo.lureTimerInfo = new TimerInfo();

        MoveBack(data, 10);
        string output = Launch.Example(data, 10);
        // The relaunch's log line is read past its 16-character prefix "luretimeleft is " and
        // parsed as an int.
        int elapsed = int.Parse(output.Split('\n').First(x => x.StartsWith("luretimeleft is ")).Substring(16));
        Assert.InRange(elapsed, 48, 60);
    }

    [Fact]
    public void ALureLeftOnTheMapGoesOnAfterARelaunchWithTheRestOfItsTimeOrEndsIfItRanOut()
    {
        string data = Launch.NewDataFolder();
        StartWithLures(data, 2);
        MapViewController.GetInstance().OnCreateLureButtonClick();
        MapController.GetInstance().BackToMenu();
        // One frame lets the scene change to the menu before quitting, with the lure still
        // running.
        Host.RunFrames(1);
        Host.Quit();
        // this process is done with its lure
        StaticData.gameInfo.lureTimerInfo = new TimerInfo();

        MoveBack(data, _define.lureLifeTime / 2);
        string output = Launch.Example(data, 10);
        int elapsed = int.Parse(output.Split('\n').First(x => x.StartsWith("luretimeleft is ")).Substring(16));
        // The relaunch must report between half and three quarters of the lifetime (60 to 90 for a
        // lifetime of 120), and the lure count in Ints stays at the one left after spending.
        Assert.InRange(elapsed, _define.lureLifeTime / 2, _define.lureLifeTime * 3 / 4);
        Assert.Equal(1, (int)Launch.Prefs(data)["Ints"][_define.lureCountKey]);

        MoveBack(data, _define.lureLifeTime);
        Launch.Example(data, 10);
        // Moving back a full lifetime more lets the lure run out during the next launch, which
        // writes the timer as 0;0 and does not give the lure back.
        Assert.Equal("0;0", (string)Launch.Prefs(data)["Strings"][_define.lureTimerInfo]);
        Assert.Equal(1, (int)Launch.Prefs(data)["Ints"][_define.lureCountKey]);
    }
}
