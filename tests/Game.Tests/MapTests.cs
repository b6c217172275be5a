using System;
using System.Collections.Generic;
using System.Linq;
using Parse;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The map for tests: the game started in this process, a walk, a tap.
public static class MapPlay
{
    // Starts the game in this process past the tutorial (as the game records its end) and runs until
    // the map scene is up and its world built. `arrange` runs after the start, before the map.
    public static AnimatedPlayer StartMap(string data, Action arrange = null)
    {
        Program.Start(data);
        // StaticData.Init ran earlier in this process: record this folder's launch as it would.
        PlayerPrefs.SetInt(_define.firstRunKey, 0);
        StaticData.tutorial = false;
        Device.gpsPresent = Device.gpsEnabled = true;
        if (arrange != null)
            arrange();
        for (int i = 0; i < 1000 && !(SceneManager.GetActiveScene().name == "map" && World.GetInstance() != null && World.GetInstance().isInited); i++)
            Host.RunFrames(1);
        Host.RunFor(1);
        return World.GetInstance().GetPlayer();
    }

    // Moves the GPS position by dx east and dz north (world units) and lets the map poll it.
    public static void Walk(float dx, float dz)
    {
        var gps = GPSReciever.GetInstance();
        double degrees = 360.0 / (1 << 16) / World.GetInstance().tileSize;
        Device.SetLocation((float)(gps.latitude + dz * degrees * Math.Cos(gps.latitude * Math.PI / 180)), (float)(gps.longitude + dx * degrees), 5f);
        Host.RunFor(1);
    }

    // A place in the player's reach where no item is, so a tap there finds only what is put there.
    public static Vector3 FreeSpot(Vector3 at)
    {
        var items = Object.FindObjectsOfType<Catchable>();
        return Enumerable.Range(0, 49).Select(i => at + new Vector3(i % 7 * 20 - 60, 0, i / 7 * 20 - 60))
            .First(s => items.All(o => Vector3.Distance(o.transform.position, s) > 15));
    }

    // A finger on the map where the item is seen from the map camera.
    public static void Tap(Component item)
    {
        Input.PressPointer(Camera.main.WorldToScreenPoint(item.transform.position));
        Host.RunFrames(1);
    }
}

public class MapTests
{
    static List<string> Items()
    {
        return Object.FindObjectsOfType<Catchable>().Select(x => x.itemType + " " + x.transform.position).OrderBy(x => x).ToList();
    }

    static int Balls()
    {
        return Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.WOOL]));
    }

    [Fact]
    public void WalkingOntoTheNextTileSpawnsItsItemsAndATapPicksUpABallInReach()
    {
        // level 1: three balls a tile
        var player = MapPlay.StartMap(Launch.NewDataFolder(), () => Player.Instance.GetInfo().level = 1);
        Serializator.SaveDailyQuests(new List<DailyQuest> { new SimpleDailyQuest(StaticData.QuestStore.First(x => x.act == PlayerAction.FIND_BALL)) });
        StaticData.lastDailyQuestTime = ConnectionManager.GetTime();
        DailyQuestManager.GetInstance().LoadQuests();
        string tile = World.GetInstance().GetCenterTileID();

        MapPlay.Walk(World.GetInstance().tileSize, 0);

        Assert.NotEqual(tile, World.GetInstance().GetCenterTileID());
        var items = Object.FindObjectsOfType<Catchable>();
        Assert.Equal(StaticData.gameInfo.spawnedItemsList[World.GetInstance().GetCenterTile().GetInfo().TileTms].Count, items.Length);
        // a ball no other item covers, so the tap finds only it
        var ball = items.First(b => b.itemType == SpawnItemType.BALL
            && items.All(o => o == b || Vector3.Distance(o.transform.position, b.transform.position) > 15));

        MapPlay.Walk(ball.transform.position.x - player.transform.position.x, ball.transform.position.z - player.transform.position.z);
        Assert.True(ball.IsAvailable());
        int balls = Balls();
        MapPlay.Tap(ball);

        Assert.True(ball == null);
        Assert.Equal(balls + 1, Balls());
        Assert.Equal(1, DailyQuestManager.GetInstance().GetQuests()[0].currCount);
    }

    [Fact]
    public void PickedUpCoinsFlyToTheHeaderAndShowThere()
    {
        var player = MapPlay.StartMap(Launch.NewDataFolder());
        var tile = World.GetInstance().GetCenterTile();
        var spot = MapPlay.FreeSpot(player.transform.position) - tile.transform.position;
        StaticData.gameInfo.spawnedItemsList[tile.GetInfo().TileTms].Add(new SpawnItemInfo { itemType = SpawnItemType.MONEY, itemId = 10, position = new Vector2(spot.x, spot.z) });
        ObjectGenerator.GetInstance().Run();
        int coins = Decode.ToInt(Player.Instance.GetInfo().money);

        MapPlay.Tap(Object.FindObjectsOfType<Catchable>().First(c => c.GetItemInfo().position == new Vector2(spot.x, spot.z)));
        Host.RunFor(3);

        var header = GameObject.Find("playerMoneyText");
        Assert.Equal((coins + 10).ToString(), header.GetComponent<UnityEngine.UI.Text>().text);
        Assert.InRange(Vector3.Distance(GameObject.Find("notifyText").transform.position, header.transform.position), 0, 10);
    }

    [Fact]
    public void ATileShowsTheSameItemsWhenThePlayerComesBack()
    {
        MapPlay.StartMap(Launch.NewDataFolder());
        var first = Items();

        MapPlay.Walk(0, World.GetInstance().tileSize);
        Assert.NotEqual(first, Items());
        MapPlay.Walk(0, -World.GetInstance().tileSize);

        Assert.Equal(first, Items());
    }

    [Fact]
    public void AGPSReceiverMadeTwiceLeavesTheLocationServiceOn()
    {
        MapPlay.StartMap(Launch.NewDataFolder());
        new GameObject("GPSReciever").AddComponent<GPSReciever>();
        Host.RunFrames(1);
        Assert.Equal(LocationServiceStatus.Running, Input.location.status);
    }

    [Fact]
    public void AnIdIsStillMadeAfterMoreThanHalfAnHourOfPlay()
    {
        Host.Reset(Launch.NewDataFolder());
        Host.FrameLength = 60;
        Host.RunFor(40 * 60);
        Host.FrameLength = 1f / 30f;

        Assert.StartsWith(Application.systemLanguage + "-", Map.MapController.GetUniqueID());
    }

    [Fact]
    public void ANameAlreadyStoredInTheCloudIsRefusedAndTheNameWindowSaysSo()
    {
        MapPlay.StartMap(Launch.NewDataFolder(), () =>
        {
            Player.Instance.GetInfo().name = string.Empty;
            Player.Instance.GetInfo().sex = PlayerSex.MALE;
            PlayerPrefs.SetString("ID", "Whiskers");
            var other = new ParseObject(CloudBattleDataKeeper.PlayersClass);
            other["name"] = "Whiskers";
            other.SaveAsync().Wait();
        });

        Assert.Equal(string.Empty, Player.Instance.GetInfo().name);
        Assert.NotNull(GameObject.Find("alreadyUsedNameLabel"));
    }
}
