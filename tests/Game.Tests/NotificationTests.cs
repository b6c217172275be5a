/*
 * Tests the local notifications each start sets: one per cat rarity slot plus a repeating
 * reminder, with their fire times saved to PlayerPrefs. It also tests the reward a later launch
 * gives once a slot's time has passed. RewardCats reads cat positions from the map log that
 * Example.dll prints, so the relaunch test works only from that output and the prefs file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class NotificationTests
{
    [Fact]
    public void AStartSchedulesACatPerRarityAndTheReminderAndSavesTheSlots()
    {
        string data = Launch.NewDataFolder();
        Program.Start(data);
        // now is read before the first frame, so each fire time falls at most a few seconds after
        // now plus its slot's delay.
        long now = ConnectionManager.GetTime();
        Host.RunFrames(1);

        // the notifications of earlier starts are gone
        Assert.Equal(4, LocalNotifications.Scheduled.Count);
        foreach (var slot in StaticData.catPushTimeValues)
        {
            // catPushId maps each rarity to a notification id; for a delay of 3600 the fire time
            // must lie between now+3600 and now+3605 and equal the value stored in catPushTime.
            var cat = LocalNotifications.Scheduled.Single(x => x.Id == StaticData.catPushId[(int)slot.Key]);
            Assert.InRange(cat.FireUnixTime - now, slot.Value, slot.Value + 5);
            Assert.Equal(StaticData.catPushTime[(int)slot.Key], cat.FireUnixTime);
        }
        var reminder = LocalNotifications.Scheduled.Single(x => x.Id == StaticData.catPushId[3]);
        // Index 3 of catPushId belongs to the reminder, which repeats every notifyRepeatTime
        // seconds.
        Assert.InRange(reminder.FireUnixTime - now, StaticData.notifyRepeatTime, StaticData.notifyRepeatTime + 5);
        Assert.Equal(StaticData.notifyRepeatTime, reminder.RepeatSeconds);

        var saved = Launch.Prefs(data)["Strings"];
        // Both slot arrays are saved as comma-joined lists in array order.
        Assert.Equal(string.Join(",", StaticData.catPushTime), (string)saved[_define.catNotificationKey]);
        Assert.Equal(string.Join(",", StaticData.catPushId), (string)saved[_define.catNotificationIdKey]);
    }

    // The cats of the launch's map log line that stand at the reward's place, the player's x and z
    // plus MapController's offset of 35.
    static int RewardCats(string output)
    {
        // Only the last Tile line of the output is read, the map as the launch left it.
        string tile = output.Split('\n').Last(x => x.StartsWith("Tile "));
        Func<Match, float> x = m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
        Func<Match, float> z = m => float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
        var player = Regex.Match(tile, @"player at \(([-\d.]+), [-\d.]+, ([-\d.]+)\)");
        return Regex.Matches(tile, @"CAT at \(([-\d.]+), [-\d.]+, ([-\d.]+)\)").Cast<Match>()
            .Count(c => Math.Abs(x(c) - x(player) - 35) < 0.2f && Math.Abs(z(c) - z(player) - 35) < 0.2f);
    }

    [Fact]
    public void ARelaunchAfterTheRareSlotsTimeSpawnsOneRareCatNearThePlayerOnce()
    {
        string data = Launch.NewDataFolder();
        // A first run creates the prefs and schedules the slots.
        Launch.Example(data, 10);
        // the tutorial over (saved inverted), then a day away: the COMMON and RARE slots' times have
        // come, the EPIC one's not
        var prefs = Launch.Prefs(data);
        prefs["Ints"][_define.tutorialKey] = 1;
        // Every saved fire time is moved back by the RARE delay, so at the next launch each slot
        // whose delay is at most RARE's has come due.
        long[] times = DataParser.ReadInt64Mass((string)prefs["Strings"][_define.catNotificationKey])
            .Select(t => t - StaticData.catPushTimeValues[Rarity.RARE]).ToArray();
        prefs["Strings"][_define.catNotificationKey] = DataParser.WriteInt64Mass(times);
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), prefs.ToString());

        string back = Launch.Example(data, 10);
        Assert.Contains("Notification reward: RARE", back);
        // The launch logs the reward and puts exactly one cat at the reward spot.
        Assert.Equal(1, RewardCats(back));

        string again = Launch.Example(data, 10);
        Assert.DoesNotContain("Notification reward", again);
        // A third launch finds the slots already used, so neither the log line nor the cat
        // appears.
        Assert.Equal(0, RewardCats(again));
    }
}
