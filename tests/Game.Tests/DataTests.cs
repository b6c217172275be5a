/*
 * Checks what is kept between launches and the data helpers. Launch.Example runs the game on a
 * data folder, and Launch.Prefs reads its PlayerPrefs.json back with Ints and Strings sections.
 * Edits written to that file between launches show what a relaunch restores. The other checks
 * cover a ticket pack's reward and DataParser's text round trips.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void AFirstLaunchSavesTheNewPlayersDefaultsAndARelaunchRestoresWhatWasSaved()
    {
        var data = Launch.NewDataFolder();
        Launch.Example(data, 5);
        var prefs = Launch.Prefs(data);
        Assert.Equal(1, (int)prefs["Ints"][_define.levelKey]);
        Assert.Equal(30, (int)prefs["Ints"][_define.woolBallKey]);
        Assert.Equal(3, (int)prefs["Ints"][_define.ticketCountKey]);

        // Values a new player would not have, written to the file, so a relaunch that keeps them
        // shows it restores instead of resetting.
        prefs["Ints"][_define.moneyKey] = 777;
        prefs["Ints"][_define.silverBallKey] = 4;
        prefs["Strings"][_define.playerCatsKey] = "3:2,7:1";
        prefs["Strings"][_define.lureTimerInfo] = "1797000000;30";
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), prefs.ToString());
        Launch.Example(data, 5);
        prefs = Launch.Prefs(data);
        Assert.Equal(777, (int)prefs["Ints"][_define.moneyKey]);
        Assert.Equal(4, (int)prefs["Ints"][_define.silverBallKey]);
        Assert.Equal("3:2,7:1", (string)prefs["Strings"][_define.playerCatsKey]);
        Assert.Equal("1797000000;30", (string)prefs["Strings"][_define.lureTimerInfo]);

        // a first launch closed before its first save leaves only its first-run mark
        data = Launch.NewDataFolder();
        // A file holding only firstRunKey at 0. After the launch the test expects level 1, 30 wool
        // balls and isNamed set to 1.
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), "{\"Ints\":{\"" + _define.firstRunKey + "\":0}}");
        Launch.Example(data, 5);
        prefs = Launch.Prefs(data);
        Assert.Equal(1, (int)prefs["Ints"][_define.levelKey]);
        Assert.Equal(30, (int)prefs["Ints"][_define.woolBallKey]);
        Assert.Equal(1, (int)prefs["Ints"]["isNamed"]);
    }

    [Fact]
    public void ATicketPackGrantsItsTickets()
    {
        Host.Reset(Launch.NewDataFolder());
        Scenes.Register();
        StaticData.Init();
        Player.Instance.GetInfo().luckyTicketCount = Base64Xor.Encode("1");
        StaticData.PurchaseItemInfo[_define.ticketMiddlelId].GetReward();
        // Starting from 1 ticket, the pack brings the count to 31.
        Assert.Equal(31, Decode.ToInt(Player.Instance.GetInfo().luckyTicketCount));
    }

    [Fact]
    public void ArraysAndTheCatDictionaryComeBackFromTheirText()
    {
        // Negative numbers and zero must survive the text form.
        Assert.Equal(new[] { 3, -1, 0 }, DataParser.ReadIntMass(DataParser.WriteIntMass(new[] { 3, -1, 0 })));
        // A value over the int range checks the Int64 form.
        Assert.Equal(new[] { 1797000000L, -2L }, DataParser.ReadInt64Mass(DataParser.WriteInt64Mass(new[] { 1797000000L, -2L })));
        var cats = new Dictionary<int, int> { { 3, 2 }, { 65, 1 } };
        Assert.Equal(cats, DataParser.ReadDictionaryIntInt(DataParser.WriteDictionaryIntInt(cats)));
    }
}
