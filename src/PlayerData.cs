using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The local player, one per process. It is made on first use with an empty PlayerInfo, which
/// StaticData.Init then fills.
/// </summary>
public class Player : BasePlayer
{
	private static Player _instance;

	public static Player Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Player();
				_instance.Init(new PlayerInfo());
			}
			return _instance;
		}
	}

	public override void Init(PlayerInfo info)
	{
		this.info = info;
	}

	public override PlayerInfo GetInfo()
	{
		return info;
	}
}

/// <summary>
/// One player's profile: the local player, a cloud opponent or an AI one. Coins, balls, lures,
/// tickets and potions are kept Base64Xor-encoded.
/// </summary>
public class PlayerInfo
{
	public string name = string.Empty;
	public PlayerSex sex;
	public int level;
	public string money;
	public string lureCount;
	public string luckyTicketCount;
	public string energyPotionCount;
	public Dictionary<BallType, string> playerBalls;
	// cat id -> count caught
	public Dictionary<int, int> playerCatsList;
	public int totalCatsCount;
	public List<CatInfo> pvpTeam = new List<CatInfo>();
	public string tokenId = string.Empty;
}

/// <summary>
/// State of the current game, held in StaticData.gameInfo.
/// </summary>
public class GameInfo
{
	public int currentCatId;
	public int currentSelectedCatId;
	public BallType currentBall;
	// items spawned on each map tile, keyed by the tile's position
	public Dictionary<Vector2, List<SpawnItemInfo>> spawnedItemsList;
	public Vector2 playerPos;
	public int energyValue;
	public long lastTimeEnergyChecked;
	// seconds left to catch the current cat
	public float time;
	public int currentXp;
	public int nextLevelXp;
	public int ballsCount;
	public int freeMoneyTick;
	public long lastTimePlayed;
	public long lastTimeActive;
	public int pvpBattlesCount;
	public int pvpFreeBattlesCount;
	public int match3BattlesCount;
	public TimerInfo pvpTimerInfo;
	public TimerInfo lureTimerInfo;
	public TimerInfo match3TimerInfo;
}

/// <summary>
/// Saved state of a timer that runs on while the game is closed: the ticks counted and the unix
/// time when it was last paused (0 when not running).
/// </summary>
public class TimerInfo
{
	public long lastTimeChecked;
	public long currTimerTick;
}

/// <summary>
/// Stats of one kind of cat. A value type: a changed copy is written back into its list.
/// </summary>
public struct CatInfo
{
	public int id;
	public bool available;
	public int agility;
	// seconds the player has to catch it
	public int catchTime;
	public float catchCircle;
	public Rarity rarity;
	public int levelOpen;
	public int xp;
	public int strength;
}

public class BallInfo
{
	public BallType ballType;
	public float catchRadius;
	// a cat hit by this ball may still escape
	public bool isEscapeAble;
}

/// <summary>
/// How many cats, balls and coins a map tile gets.
/// </summary>
public class MapItemInfo
{
	public int cats;
	public int balls;
	public int coins;
}

/// <summary>
/// One item spawned on a map tile.
/// </summary>
public class SpawnItemInfo
{
	public SpawnItemType itemType;
	// the cat's id, the kind of ball or the number of coins
	public int itemId;
	// place on the tile, from the tile's centre
	public Vector2 position;
}
