/*
 * Keeps the game's shared state in one static class: tables of cat, ball, purchase, achievement,
 * quest and prize data built in code, sprites, prefabs, materials and sounds loaded through
 * Resources, and the player's flags and counters. Init runs LoadInfo once, in a fixed order. It
 * checks for a first run, builds the tables and a fresh gameInfo, then either seeds starting
 * values or reads saved values from PlayerPrefs into Player.Instance's info and gameInfo. It then
 * recomputes which cats are unlocked for the loaded level and loads assets. SaveData is the
 * reverse path: it writes the same values to PlayerPrefs and raises DataSaved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every member is static, so all scenes share one copy. The tables are filled with Dictionary.Add
/// or List.Add, and Dictionary.Add throws ArgumentException on a repeated key, so they can be
/// filled only once per process.
/// </summary>
public static class StaticData {	
	/// <summary>
	/// Set by Init before any loading. A later Init returns at once, so the Add-based fills in
	/// InitParams and the resource loaders never run a second time and never throw on keys that are
	/// already present.
	/// </summary>
	private static bool sIsInited;
	
	#region #CONST
	// SECURITY
	public static readonly string sig = "MIIB7zCCAVigAwIBAgIEPEqClTANBgkqhkiG9w0BAQUFADA7MRAwDgYDVQQDDAdNaWtoYWlsMRQwEgYDVQQLDAtCYW5hbmE0QXBwczERMA8GA1UECgwIV2F6emFwcHMwIBcNMTUxMDAyMTY0ODAxWhgPMjA2NTA5MTkxNjQ4MDFaMDsxEDAOBgNVBAMMB01pa2hhaWwxFDASBgNVBAsMC0JhbmFuYTRBcHBzMREwDwYDVQQKDAhXYXp6YXBwczCBnzANBgkqhkiG9w0BAQEFAAOBjQAwgYkCgYEAl7UspS7ap9b2zP+p6I+NjonfpQCugwwHfbRLzOaWkmoV8t83G2/eRocC0UM2ehSkEnsfvYvEUUyowNfQQHDWkhgiuugJWNG2/bocQLKrn29NIvT4ZpyX8o6Qzc/SGzYfwHozpVL9iXrb4X1zjkX+vepxlVdr7pi3x/GHtWzfgjUCAwEAATANBgkqhkiG9w0BAQUFAAOBgQB2VaNjQ/aLo0d8rdEvHf9npwfnzBQQaRlD3hcySI+6qR5DAiKdHBTeqAddqFDVg6ikD9g8FiQpd+EKRat07hEV8On9yHGW3s6KwkH8WzM3CV6hSHVupv5F7H9mYk1nf8ezVsa+KyRdwXqd1v2zoS4qD+3pW6nSPTmWwq7TxCINzg==";
	
	/// <summary>
	/// Starts as an empty delegate, so SaveData can invoke it with no subscribers and no null
	/// check.
	/// </summary>
	public static event System.Action DataSaved = delegate {};
	// SOUNDS
	public static readonly Dictionary<string, AudioClip>       Audio                    = new Dictionary<string, AudioClip>();
	// PREFABS
	public static readonly Dictionary<string, GameObject>      Prefab                   = new Dictionary<string, GameObject>();
	// MATERIALS
	public static readonly Dictionary<Rarity, Material>   CatMaterial                  = new Dictionary<Rarity, Material>();
	/// <summary>
	/// Keyed by the four names LoadMaterial adds: Map, Road, Building and Water. Any other key
	/// throws KeyNotFoundException through the indexer.
	/// </summary>
	public static readonly Dictionary<string, Material> MapMaterial                  = new Dictionary<string, Material>();
	// IMAGES
	public static readonly Dictionary<int, Sprite>        CatImages                  = new Dictionary<int, Sprite>();
	/// <summary>
	/// Keyed by cat id 1 to 119, filled in LoadImage from the cats_store_empty sheets. The ids
	/// match the 119 cats in CatParams, so an id outside that range has no entry.
	/// </summary>
	public static readonly Dictionary<int, Sprite>        CatCollectionEmptyImages   = new Dictionary<int, Sprite>();
	/// <summary>
	/// Filled for ids 1 to 119 in the same loops as CatImages. It uses the same sheet and sprite
	/// names, so both dictionaries get sprites of the same names for each id.
	/// </summary>
	public static readonly Dictionary<int, Sprite>        CatCollectionImages        = new Dictionary<int, Sprite>();
	/// <summary>
	/// One sprite per ball type (WOOL, SILVER, GOLD), loaded from Images/map/ball1 to ball3.
	/// </summary>
	public static readonly Dictionary<BallType, Sprite>   BallImages                 = new Dictionary<BallType, Sprite>();
	/// <summary>
	/// Keys 1 to 15, each a sprite taken by name from the achievs_1 sheet.
	/// </summary>
	public static readonly Dictionary<int, Sprite>        AchievementImages          = new Dictionary<int, Sprite>();
	/// <summary>
	/// Eight-digit hex colour strings keyed 1 to 15, the same keys as AchievementImages. LoadUtils
	/// fills them last in LoadInfo.
	/// </summary>
	public static readonly Dictionary<int, string>        AchieveColors              = new Dictionary<int, string>();
	/// <summary>
	/// Keys 1 to 5, loaded from Images/daily/icon_1 to icon_5.
	/// </summary>
	public static readonly Dictionary<int, Sprite>        DailyQuestImage            = new Dictionary<int, Sprite>(); 
	/// <summary>
	/// Keyed by product id string. LoadImage adds one entry per value of PurchasesId, and the value
	/// is null when Resources finds no sprite at Images/shop/&lt;id&gt;.
	/// </summary>
	public static readonly Dictionary<string, Sprite>     ShopItemImages             = new Dictionary<string, Sprite>();
	/// <summary>
	/// Keyed by _define tags, a few fixed strings, and the PlayerSex names MALE and FEMALE produced
	/// by enum ToString.
	/// </summary>
	public static readonly Dictionary<string, Sprite>     UIImages                   = new Dictionary<string, Sprite>();
	/// <summary>
	/// One icon per PlayerSex, including NONE, so a player who has not chosen a sex still has an
	/// entry.
	/// </summary>
	public static readonly Dictionary<PlayerSex, Sprite>  PlayerIconImages           = new Dictionary<PlayerSex, Sprite>();
	
	/// <summary>
	/// Built in InitParams, with an entry for each of the 25 product ids listed in PurchasesId.
	/// Values are ball, money, countable-item, bundle or action purchase infos.
	/// </summary>
	public static readonly Dictionary<string, PurchaseInfo>    PurchaseItemInfo           = new Dictionary<string, PurchaseInfo>();
	/// <summary>
	/// Keys 1 to 6, each with cats, balls and coins numbers, filled in InitParams.
	/// </summary>
	public static readonly Dictionary<int, MapItemInfo>        MapItemsBalanceInfo        = new Dictionary<int, MapItemInfo>();
	public static Dictionary<Vector2, string> TilesData = new Dictionary<Vector2, string>();
	
	// JSON DATA
	public static List<CatInfo>             CatParams           = new List<CatInfo>();
	/// <summary>
	/// Seven pairs whose keys rise from 1 to 500 and whose values rise by 0.2 from 1 to 2.2, filled
	/// by LoadCatUpgradeInfo.
	/// </summary>
	public static Dictionary<int, float>    CatUpgradeParams    = new Dictionary<int, float>();
	/// <summary>
	/// One BallInfo per ball type, filled by LoadBallInfo. The key and the info's own ballType are
	/// always set to the same value.
	/// </summary>
	public static readonly Dictionary<BallType, BallInfo>   BallParams          = new Dictionary<BallType, BallInfo>();
	
	/// <summary>
	/// One prefab per ball type, from Prefab/BallWool, BallSilver and BallGolden.
	/// </summary>
	public static readonly Dictionary<BallType, GameObject>         BallPrefabs       = new Dictionary<BallType, GameObject>();
	/// <summary>
	/// Numbers 1 to 25 mapped to product id strings from _define. LoadImage walks the values to
	/// give each id a ShopItemImages entry, and InitParams registers a PurchaseItemInfo for each of
	/// the same ids.
	/// </summary>
	public static readonly Dictionary<int,string>		            PurchasesId       = new Dictionary<int,string>() {
		{1, 	_define.oneSimpleBallId},{2	, _define.tenSimpleBallId},{3,  _define.fiftySimpleBallId},
		{4, 	_define.oneSilverBallId},{5 	, _define.tenSilverBallId},{6,  _define.fiftySilverBallId},
		{7, 	_define.oneGoldenBallId},{8 	, _define.tenGoldenBallId},{9,  _define.fiftyGoldenBallId},
		{10 , _define.freeCoinsId},{11 ,_define.smallCoinsPackId},
		{12, _define.middleCoinsPackId},{13 , _define.largeCoinsPackId},
		{14 , _define.lureOneId_free},{15 , _define.lureOneId},
		{16, _define.lureTenId},{17 , _define.lureFiftyId}, 
		{18 , _define.ticketSmallId},{19, _define.ticketMiddlelId},
		{20,  _define.ticketBigId},{21 , _define.bundleBeginId},
		{22, _define.bundleSmallId},{23 ,_define.bundleMiddleId},
		{24,_define.bundleLargeId},{25 ,_define.noAdsId}
	};
	
	
	
	public static readonly string[] AINames = new string[] {"Alice", "Bob", "Charlie", "David", "Ethan", "Fred", "George" };
	/// <summary>
	/// Keys 1 to 10, filled at the end of InitParams. Those keys match keys 1 to 10 of
	/// WheelItemImages and PopupPrizeItemImages, while key 0 of the image tables has no prize
	/// entry.
	/// </summary>
	public static readonly Dictionary<int,RewardInfo> FortunePrizes = new Dictionary<int, RewardInfo>();
	/// <summary>
	/// Keys 0 to 10. Keys 1 to 10 line up with FortunePrizes, for example key 5, a gold-ball prize,
	/// uses fortune_wheel/ball3.
	/// </summary>
	public static readonly Dictionary<int,Sprite> WheelItemImages = new Dictionary<int, Sprite>();
		public static readonly Dictionary<int,Sprite> PopupPrizeItemImages = new Dictionary<int, Sprite>();
	#endregion
	#region #STATICData
	// ad
	public static bool VideoChance = true;
	// game setup
	public static List<float> ContinueTimePossibility = new List<float>() { _define.firstRetryTime, _define.secondRetryTime, _define.thirdRetryTime };
	// timers
	public static long[] catPushTime = {-1,-1,-1,-1};
	/// <summary>
	/// Four slots, index for index with catPushTime. Both arrays are written as DataParser strings
	/// and replaced whole on load, so a saved array of another length takes the place of these four
	/// slots.
	/// </summary>
	public static int[] catPushId = {-1,-1,-1,-1};
	/// <summary>
	/// Set to 43200 in InitParams, the same value achievement 11 spells out as 60*60*12.
	/// </summary>
	public static long notifyRepeatTime;
	/// <summary>
	/// Filled in InitParams for COMMON, RARE and EPIC only. An indexer lookup for LEGENDARY or
	/// UNIQUE throws KeyNotFoundException.
	/// </summary>
	public static readonly Dictionary<Rarity,long> catPushTimeValues = new Dictionary<Rarity, long>();
	// achieves
	public static List<Achieve> AchieveStore = new List<Achieve>();
	// daily quest
	public static List<DailyQuestInfo>	QuestStore			    =  new List<DailyQuestInfo>();
	
	// app params               
	public static bool availableAd;	
	/// <summary>
	/// Set by LoadInfo from IsFirstRun. It is true only on the launch that found the first-run key
	/// missing, and it chooses LoadDefaultData over LoadData.
	/// </summary>
	public static bool firstRun;		
	public static bool levelUp;	
	/// <summary>
	/// Persisted inverted: SaveData writes 0 for true and 1 for false. LoadData compares with 0,
	/// and because GetInt defaults to 0, a missing key reads as true.
	/// </summary>
	public static bool tutorial;		
	/// <summary>
	/// Assigned here only by LoadDefaultData, which sets it to false on a first run.
	/// </summary>
	public static bool adlod;			
	public static bool lurepartutorial;				
    public static bool playing;	 
	/// <summary>
	/// Persisted inverted under the literal key "isNamed" rather than a _define key. Saved 0 means
	/// named, and the load default of 1 makes a missing key read as not named.
	/// </summary>
	public static bool isPlayerNamed;	
	/// <summary>
	/// Persisted inverted like isPlayerNamed. InitParams resets it to false, and LoadData's default
	/// of 1 keeps a missing key false.
	/// </summary>
	public static bool isAdvWindowShowed;	
	public static bool isLureStanded = false;	
	/// <summary>
	/// Cleared by the no-ads purchase action just before the preloading scene is reloaded.
	/// </summary>
	public static bool isBannerRequested = false;					    
	// app persistance data
	public static long 			lastDailyQuestTime	;// timeOfLastDailyQuest
	/// <summary>
	/// Read in InitParams with default 1f on both load paths and written back in SaveData as a
	/// float.
	/// </summary>
	public static float 		Sound				= 1f; 	
	// tutorial spawn
	public static float			tutorialBallRad			= 2.5f;
	// game data
	public static GameInfo		gameInfo;
    // banners       
	public static int		    playerMenuBannerCounter;	
	/// <summary>
	/// gameWinBannerCounter and mapBannerCounter are reset to 0 by InitParams and never saved, so
	/// they count only within one run.
	/// </summary>
	public static int		    gameWinBannerCounter;	
	public static int		    mapBannerCounter;	
	/// <summary>
	/// Reset to 0 by InitParams, then restored by LoadData when its key exists. SaveData writes it
	/// back.
	/// </summary>
	public static int		    stockDialogCounter;
	// notify
    public static int		    sessionCount;
    /// <summary>
    /// Reset to 0 by InitParams and by LoadDefaultData, restored from PlayerPrefs by LoadData when
    /// saved.
    /// </summary>
    public static int		    notifyCount;
    public static int           luredCatsCount;  
    // wheel      
	public static int			wheelOfFortuneGameCount;
	public static int		    wheelOfFortuneAdCounter;
	public static bool 		    isRewarded;
	/// <summary>
	/// Starts at -1, and InitParams sets it back to -1 on load.
	/// </summary>
	public static int		    currReward = -1;
	public static 		bool	isPvPTimerNeedActivate;
	public static 		bool	isMatch3TimerNeedActivate;
	public static 		bool	isShopNeedActivate;
	public static bool          AR_Enabled = true;
	/// <summary>
	/// Stored as 1 for true. LoadData changes it only when the key exists, otherwise it keeps
	/// false.
	/// </summary>
	public static bool isComicsShown;
	/// <summary>
	/// Both popup flags are stored as 1 for true and loaded only when their key exists. A missing
	/// key leaves the current static value, which is false at process start.
	/// </summary>
	public static bool isNeedCompleteQuestPopup;
	public static bool isNeedCompleteAchievePopup;
	#endregion
    #region #INITING
    /// <summary>
    /// Entry point for all loading. It must run after Player.Instance is available, because both
    /// load paths and CheckOutCatInfo read and write its info.
    /// </summary>
    public static void Init() {
		if (StaticData.sIsInited) {
			return;
		}
		// The flag is set before LoadInfo runs. If loading throws part way, later Init calls still
		// return at once and leave the partly loaded state as it is.
		StaticData.sIsInited = true;
		LoadInfo();
	}
	
    /// <summary>
    /// The order is required. IsFirstRun chooses the path. InitParams creates gameInfo, empties
    /// playerBalls and fills CatParams, all of which the load paths write into or search.
    /// CheckOutCatInfo needs the loaded level. Assets load last.
    /// </summary>
    private static void LoadInfo()
    {
        // IsFirstRun also writes the first-run key, so this call decides the path for every later
        // launch too.
        firstRun = IsFirstRun();
        // Must come before either load path. LoadData adds balls to the empty dictionary made here
        // and looks up saved team ids in CatParams.
        InitParams();
        if (firstRun)
            LoadDefaultData();
        else
            LoadData();
		// Runs after the level has been set by either path, so the unlock flags match the saved
		// level.
		CheckOutCatInfo();
		// Resource loading does not depend on saved data, but LoadImage reads PurchasesId, which
		// is a static initializer and is ready before Init.
		LoadResoures ();
		LoadUtils();
    }

	// ---------------------------

	// ---------------------------
	public static void SaveData() {
		// Sound
		PlayerPrefs.SetFloat(_define.soundKey, Sound);
        // available add
        PlayerPrefs.SetInt(_define.advInitKey, availableAd ? 1 : 0);
		// Writes every saved value, then calls PlayerPrefs.Save. It needs Init to have run,
		// because gameInfo is null until InitParams creates it. Encoded counts (money, balls,
		// lure, tickets) are decoded with Base64Xor and parsed to int, so money held as
		// Encode("250") is stored as 250. Text that is not an integer makes Convert.ToInt32 throw
		// before PlayerPrefs.Save runs. The cats list is written only when it has at least one
		// entry, sex only when not NONE, token and name only when not empty, and the three times
		// only when not zero.
		Player p = Player.Instance;
        // comics shown
        PlayerPrefs.SetInt(_define.comicsShown, StaticData.isComicsShown ? 1:0);
        // should next quest be shown
        PlayerPrefs.SetInt(_define.needQuestCompletePopup, StaticData.isNeedCompleteQuestPopup ? 1:0);
        // should next achieve be shown
        PlayerPrefs.SetInt(_define.needAchieveCompletePopup, StaticData.isNeedCompleteAchievePopup ? 1:0);
        // cats
        if (p.GetInfo().playerCatsList != null && p.GetInfo().playerCatsList.Count >= 1)
			        PlayerPrefs.SetString(_define.playerCatsKey, DataParser.WriteDictionaryIntInt(p.GetInfo().playerCatsList)); 
		// level
		        PlayerPrefs.SetInt(_define.levelKey, p.GetInfo().level);
		// coins
		        PlayerPrefs.SetInt(_define.moneyKey, Convert.ToInt32(Base64Xor.Decode(p.GetInfo().money)));
		// sex
		if (p.GetInfo().sex != PlayerSex.NONE)
				PlayerPrefs.SetInt(_define.sexKey, (int)p.GetInfo().sex);
		// balls
		        PlayerPrefs.SetInt(_define.woolBallKey, Convert.ToInt32(Base64Xor.Decode(p.GetInfo().playerBalls [BallType.WOOL])));
		        // The playerBalls indexer throws KeyNotFoundException for a missing type. Both
		        // load paths add WOOL, SILVER and GOLD, so these three lookups succeed after Init.
		        PlayerPrefs.SetInt(_define.silverBallKey, Convert.ToInt32(Base64Xor.Decode(p.GetInfo().playerBalls [BallType.SILVER])));
		        PlayerPrefs.SetInt(_define.goldBallKey, Convert.ToInt32(Base64Xor.Decode(p.GetInfo().playerBalls [BallType.GOLD])));
        // lure
		        PlayerPrefs.SetInt(_define.lureCountKey, Convert.ToInt32(Base64Xor.Decode(p.GetInfo().lureCount)));
        // lucky ticket
		        PlayerPrefs.SetInt(_define.ticketCountKey, Convert.ToInt32(Base64Xor.Decode(p.GetInfo().luckyTicketCount)));
        // total cats count
		        PlayerPrefs.SetInt(_define.totalCatsKey, p.GetInfo().totalCatsCount);
        // pvp team
		if (Player.Instance.GetInfo().pvpTeam != null && Player.Instance.GetInfo().pvpTeam.Count > 0) {
			// Only cat ids are stored for the PvP team. For example, a team of cats 3 and 21 is
			// written as the int array {3, 21}, and LoadData rebuilds each entry from CatParams by
			// id.
			var result = new List<int>();
			for (int i=0;i<Player.Instance.GetInfo().pvpTeam.Count;i++)
				result.Add(Player.Instance.GetInfo().pvpTeam[i].id);
			// Skipped when the team is null or empty, so an earlier saved team stays in
			// PlayerPrefs in that case.
			PlayerPrefs.SetString(_define.pvpTeamInfoKey, DataParser.WriteIntMass(result.ToArray()));
		}
        // token
		if (!p.GetInfo().tokenId.Equals(string.Empty))
			PlayerPrefs.SetString(_define.tokenKey, p.GetInfo().tokenId);
        // player name
		if (!p.GetInfo().name.Equals(string.Empty))
			PlayerPrefs.SetString(_define.playerNameKey, p.GetInfo().name);
		// last active time
        PlayerPrefs.SetInt(_define.timerTickKey, gameInfo.freeMoneyTick);
        // xp
        PlayerPrefs.SetInt(_define.xpKey, gameInfo.currentXp);
        // balls count
        PlayerPrefs.SetInt(_define.ballsCountKey, gameInfo.ballsCount);
        // next level xp
        PlayerPrefs.SetInt(_define.nextLevelXpKey, gameInfo.nextLevelXp);
		// last game time
		if (gameInfo.lastTimePlayed != 0)
        	PlayerPrefs.SetString(_define.lastTimeKey, gameInfo.lastTimePlayed.ToString());
		// last time active
		if (gameInfo.lastTimeActive != 0)
        	PlayerPrefs.SetString(_define.lastActiveTime, gameInfo.lastTimeActive.ToString());     
		// quest time
		if (lastDailyQuestTime != 0)
			PlayerPrefs.SetString(_define.questTime, lastDailyQuestTime.ToString());
		// is named
		        PlayerPrefs.SetInt("isNamed", isPlayerNamed ? 0 : 1);
		// tutotial
		        PlayerPrefs.SetInt(_define.tutorialKey, tutorial ? 0 : 1);
		// isAdvWindowShowed
		        PlayerPrefs.SetInt(_define.freeCoinsWindowShowedKey, isAdvWindowShowed ? 0 : 1);
		// current session
		        PlayerPrefs.SetInt(_define.totalSessionCount, sessionCount);
		// notify count
		        PlayerPrefs.SetInt(_define.notificationCounterKey, notifyCount);
		// cat notify
		        PlayerPrefs.SetString(_define.catNotificationKey, DataParser.WriteInt64Mass(catPushTime));
		// cat id notify
		        PlayerPrefs.SetString(_define.catNotificationIdKey, DataParser.WriteIntMass(catPushId));
		// commercial to friends dialog counter
		        PlayerPrefs.SetInt(_define.stockDialogCounterKey, stockDialogCounter);
		// free pvp player
		        PlayerPrefs.SetInt(_define.pvpFreeBattlesCount, gameInfo.pvpFreeBattlesCount); 
		// match 3 Timer Info
				PlayerPrefs.SetString(_define.match3TimerInfo,gameInfo.match3TimerInfo.lastTimeChecked + ";" + gameInfo.match3TimerInfo.currTimerTick); 
		// pvp Timer Info
				PlayerPrefs.SetString(_define.pvpTimerInfo,gameInfo.pvpTimerInfo.lastTimeChecked + ";" + gameInfo.pvpTimerInfo.currTimerTick); 
		// lure Timer Info
				PlayerPrefs.SetString(_define.lureTimerInfo,gameInfo.lureTimerInfo.lastTimeChecked + ";" + gameInfo.lureTimerInfo.currTimerTick); 
		// pvp count
				PlayerPrefs.SetInt(_define.pvpCountKey,gameInfo.pvpBattlesCount);
		// match3 count
				PlayerPrefs.SetInt(_define.match3CountKey,gameInfo.match3BattlesCount);
		// apply
		PlayerPrefs.Save();
		// Raised after PlayerPrefs.Save, so subscribers run once the values have been handed to
		// PlayerPrefs.
		DataSaved();
	}

	// ---------------------------

	// ---------------------------
	private static void LoadData()
    {
        // avalibale ad
        if (PlayerPrefs.HasKey(_define.advInitKey))
            availableAd = PlayerPrefs.GetInt(_define.advInitKey) == 1;
        else
            availableAd = true;
        // tutorial
        tutorial =PlayerPrefs.GetInt(_define.tutorialKey) == 0;
        // isAdvWindowShowed
        isAdvWindowShowed = PlayerPrefs.GetInt(_define.freeCoinsWindowShowedKey, 1) == 0;
        // Non-first-run path. Each value falls back to a default when its key is missing, and the
        // defaults differ in places from LoadDefaultData. A missing lure count becomes 1 here but
        // 0 there. Tickets default to 3, wool balls to 30, silver and gold to 0, money to 0, level
        // to 1 and sessionCount to 1. Times are stored as strings and parsed with Convert.ToInt64,
        // because PlayerPrefs has no 64-bit integer setter.
        Player p = Player.Instance;
        isPlayerNamed = PlayerPrefs.GetInt("isNamed", 1) == 0;
        // load cats
        if (PlayerPrefs.HasKey(_define.playerCatsKey))
        {
            // DataParser turns the saved string back into an id-to-count dictionary.
            // totalCatsCount is recomputed as the sum of its values rather than read from
            // totalCatsKey, so {3:2, 21:1} gives 3, and an empty dictionary gives 0.
            p.GetInfo().playerCatsList = DataParser.ReadDictionaryIntInt(PlayerPrefs.GetString(_define.playerCatsKey));
            if (p.GetInfo().playerCatsList.Values.Count >= 1)
                p.GetInfo().totalCatsCount = p.GetInfo().playerCatsList.Sum(x => x.Value);
            else
                p.GetInfo().totalCatsCount = 0;
        }
        else
        {
            // With no saved cats, the list becomes an empty dictionary and the total 0, so the
            // field is not null after load.
            p.GetInfo().playerCatsList = new Dictionary<int, int>();
            p.GetInfo().totalCatsCount = 0;
        }
        // load level
        if (PlayerPrefs.HasKey(_define.levelKey))
            p.GetInfo().level = PlayerPrefs.GetInt(_define.levelKey);
        else
            p.GetInfo().level = 1;
        // load sex
        if (PlayerPrefs.HasKey(_define.sexKey))
            p.GetInfo().sex = (PlayerSex)PlayerPrefs.GetInt(_define.sexKey);
        else
            p.GetInfo().sex = PlayerSex.NONE;
        // load money
        p.GetInfo().money = Base64Xor.Encode(PlayerPrefs.GetInt(_define.moneyKey, 0).ToString());
        // lure
        if (PlayerPrefs.HasKey(_define.lureCountKey))
            p.GetInfo().lureCount = Base64Xor.Encode(PlayerPrefs.GetInt(_define.lureCountKey).ToString());
        else
            p.GetInfo().lureCount = Base64Xor.Encode("1");
        // ticket
        if (PlayerPrefs.HasKey(_define.ticketCountKey))
            p.GetInfo().luckyTicketCount = Base64Xor.Encode(PlayerPrefs.GetInt(_define.ticketCountKey).ToString());
        else
            p.GetInfo().luckyTicketCount = Base64Xor.Encode("3");
        // balls
        p.GetInfo().playerBalls.Add( BallType.WOOL, Base64Xor.Encode(PlayerPrefs.GetInt(_define.woolBallKey, 30).ToString()));
        // Add relies on InitParams having just replaced playerBalls with an empty dictionary.
        // Adding the same ball type twice would throw ArgumentException.
        p.GetInfo().playerBalls.Add( BallType.SILVER, Base64Xor.Encode(PlayerPrefs.GetInt(_define.silverBallKey).ToString()));
        p.GetInfo().playerBalls.Add( BallType.GOLD, Base64Xor.Encode(PlayerPrefs.GetInt(_define.goldBallKey).ToString()));
        // name
        p.GetInfo().name = PlayerPrefs.GetString(_define.playerNameKey);
        // pvp Team
        if (PlayerPrefs.HasKey(_define.pvpTeamInfoKey)) {
			// Each saved id is matched against CatParams, which InitParams has already filled.
			// First throws InvalidOperationException if no cat has that id. Entries are appended
			// to the existing pvpTeam list, which this method neither creates nor clears.
			var tmpData = DataParser.ReadIntMass(PlayerPrefs.GetString(_define.pvpTeamInfoKey)).ToList();
			for (int i=0;i<tmpData.Count;i++)
				p.GetInfo().pvpTeam.Add(CatParams.Where(x=>x.id == tmpData[i]).First());
		}
		// token
		if (PlayerPrefs.HasKey(_define.tokenKey))
        	p.GetInfo().tokenId = PlayerPrefs.GetString(_define.tokenKey);
        // balls count
        if (PlayerPrefs.HasKey(_define.ballsCountKey))
            gameInfo.ballsCount = PlayerPrefs.GetInt(_define.ballsCountKey);
        // xp
        if (PlayerPrefs.HasKey(_define.xpKey))
            gameInfo.currentXp = PlayerPrefs.GetInt(_define.xpKey);
        // next level xp
        if (PlayerPrefs.HasKey(_define.nextLevelXpKey))
            gameInfo.nextLevelXp = PlayerPrefs.GetInt(_define.nextLevelXpKey);
        // last time we get from server
        if (PlayerPrefs.HasKey(_define.lastActiveTime))
            gameInfo.lastTimeActive = Convert.ToInt64(PlayerPrefs.GetString(_define.lastActiveTime));
        // last game time
		if (PlayerPrefs.HasKey(_define.lastTimeKey))
            gameInfo.lastTimePlayed = Convert.ToInt64(PlayerPrefs.GetString(_define.lastTimeKey));
		// timer info
		// -> lure
		gameInfo.lureTimerInfo.lastTimeChecked = 0;
		// The lure timer is zeroed before reading, so a missing key leaves both values at 0
		// instead of anything left from a previous state.
		gameInfo.lureTimerInfo.currTimerTick = 0;
		if (PlayerPrefs.HasKey(_define.lureTimerInfo)) {
			// The saved form is "lastTimeChecked;currTimerTick". For example, "1500;30" gives 1500
			// and 30. A string without ';' makes tmp[1] throw IndexOutOfRangeException, and a part
			// that is not a number makes Convert.ToInt64 throw FormatException.
			var tmp = PlayerPrefs.GetString(_define.lureTimerInfo).Split(';');
			gameInfo.lureTimerInfo.lastTimeChecked = Convert.ToInt64(tmp[0]);
			gameInfo.lureTimerInfo.currTimerTick = Convert.ToInt64(tmp[1]);
		}
		// pvp count
		if (PlayerPrefs.HasKey(_define.pvpCountKey)) 
			gameInfo.pvpBattlesCount = PlayerPrefs.GetInt(_define.pvpCountKey);
		else
			gameInfo.pvpBattlesCount = 5;
		// match3 count
		if (PlayerPrefs.HasKey(_define.match3CountKey))
			gameInfo.match3BattlesCount = PlayerPrefs.GetInt(_define.match3CountKey);
		else
			gameInfo.match3BattlesCount = 5;
		// Free PvP battles default to 3, and the PvP and match3 counts default to 5. These are the
		// same starting values LoadDefaultData uses.
		if (PlayerPrefs.HasKey(_define.pvpFreeBattlesCount)) 
			gameInfo.pvpFreeBattlesCount = PlayerPrefs.GetInt(_define.pvpFreeBattlesCount); 
		else
			gameInfo.pvpFreeBattlesCount = 3;
		// pvp
		gameInfo.pvpTimerInfo.lastTimeChecked = 0;
		// The PvP and match3 timers are zeroed first, then overwritten from their saved "a;b"
		// strings when present, parsed the same way as the lure timer.
		gameInfo.pvpTimerInfo.currTimerTick = 0;
		// match3
		gameInfo.match3TimerInfo.lastTimeChecked = 0;
		gameInfo.match3TimerInfo.currTimerTick = 0;
		// Indexes 0 and 1 of the split are read directly, so each saved string must hold exactly
		// the two numbers SaveData writes.
		if (PlayerPrefs.HasKey(_define.pvpTimerInfo)) {
			var tmp = PlayerPrefs.GetString(_define.pvpTimerInfo).Split(';');
			gameInfo.pvpTimerInfo.lastTimeChecked = Convert.ToInt64(tmp[0]);
			gameInfo.pvpTimerInfo.currTimerTick = Convert.ToInt64(tmp[1]);
		}
		if (PlayerPrefs.HasKey(_define.match3TimerInfo)) {
			var tmp = PlayerPrefs.GetString(_define.match3TimerInfo).Split(';');
			gameInfo.match3TimerInfo.lastTimeChecked = Convert.ToInt64(tmp[0]);
			gameInfo.match3TimerInfo.currTimerTick = Convert.ToInt64(tmp[1]);
		}
		// last tick
        gameInfo.freeMoneyTick = PlayerPrefs.GetInt(_define.timerTickKey);
        // total session
        sessionCount = PlayerPrefs.GetInt(_define.totalSessionCount, 1);
        // quest time
		if (PlayerPrefs.HasKey(_define.questTime))
			lastDailyQuestTime = Convert.ToInt64(PlayerPrefs.GetString(_define.questTime));
		// notify count
		if (PlayerPrefs.HasKey(_define.notificationCounterKey))
			notifyCount = PlayerPrefs.GetInt(_define.notificationCounterKey);
	    // cat notify
		if (PlayerPrefs.HasKey(_define.catNotificationKey))
			catPushTime = DataParser.ReadInt64Mass(PlayerPrefs.GetString(_define.catNotificationKey));
		// cat id notify
		if (PlayerPrefs.HasKey(_define.catNotificationIdKey))
			catPushId = DataParser.ReadIntMass(PlayerPrefs.GetString(_define.catNotificationIdKey));
	    // commercial to friends dialog counter
		if (PlayerPrefs.HasKey(_define.stockDialogCounterKey))
			stockDialogCounter = PlayerPrefs.GetInt(_define.stockDialogCounterKey);
		// Both popup flags are stored as 1 for true. They are read only when present, so with no
		// key the static value stays as it was.
		if (PlayerPrefs.HasKey(_define.needQuestCompletePopup))
			isNeedCompleteQuestPopup = PlayerPrefs.GetInt(_define.needQuestCompletePopup) == 1;
		if (PlayerPrefs.HasKey(_define.needAchieveCompletePopup))
			isNeedCompleteAchievePopup = PlayerPrefs.GetInt(_define.needAchieveCompletePopup) == 1;
        // comics shown
		        if (PlayerPrefs.HasKey(_define.comicsShown))
					    isComicsShown = PlayerPrefs.GetInt(_define.comicsShown) == 1;
    }

    /// <summary>
    /// First-run path. It sets the player's info and gameInfo to starting values without reading
    /// PlayerPrefs. It writes nothing itself, so these values reach storage only when SaveData
    /// later runs.
    /// </summary>
    private static void LoadDefaultData()
    {
        availableAd = true;
		isPlayerNamed = false;

        // Replaces the arrays with new ones holding the same values InitParams has just assigned.
        catPushTime = new long[4]{-1,-1,-2,-1};
        catPushId = new int[4]{-1,-1,-1,-1};

        notifyCount = 0;
        lastDailyQuestTime = 0;
        sessionCount = 1;

        // With tutorial true, SaveData will write 0 under tutorialKey, which LoadData reads back
        // as true.
        tutorial = true;
        adlod = false;
		lurepartutorial = false;

		// Starting player state: no name, sex NONE, level 1, 0 money, 0 lures, 3 tickets, 30 wool
		// balls and no cats.
		Player p = Player.Instance;
		p.GetInfo().name = string.Empty;
		p.GetInfo().sex = PlayerSex.NONE;
		p.GetInfo().level = 1;
		// Counts are held as Base64Xor-encoded decimal strings, not ints, in the same form
		// LoadData produces from stored numbers. SaveData decodes them again.
		p.GetInfo().money = Base64Xor.Encode("0");
		p.GetInfo().lureCount = Base64Xor.Encode("0");
		p.GetInfo().luckyTicketCount = Base64Xor.Encode("3");
		// A fresh empty dictionary is needed before the three Adds. Adding to a dictionary that
		// already had these keys would throw ArgumentException.
		p.GetInfo().playerBalls = new Dictionary<BallType, string>();
		p.GetInfo().playerBalls.Add( BallType.WOOL, Base64Xor.Encode("30"));
		p.GetInfo().playerBalls.Add( BallType.SILVER, Base64Xor.Encode("0"));
		p.GetInfo().playerBalls.Add( BallType.GOLD, Base64Xor.Encode("0"));
		p.GetInfo().playerCatsList = new Dictionary<int, int>();
		p.GetInfo().totalCatsCount = 0;

        // Zero times and ticks make SaveData skip writing the last-played and last-active keys
        // until they change.
        gameInfo.currentXp = 0;
		gameInfo.lastTimeActive = 0;
		gameInfo.lastTimePlayed = 0;
		gameInfo.freeMoneyTick = 0;
		// Same counts LoadData falls back to: 5 match3 battles, 5 PvP battles and 3 free PvP
		// battles.
		gameInfo.match3BattlesCount = 5;
		gameInfo.pvpBattlesCount = 5;
		gameInfo.pvpFreeBattlesCount = 3;
		gameInfo.pvpTimerInfo.lastTimeChecked = 0;
		gameInfo.pvpTimerInfo.currTimerTick = 0;
		gameInfo.match3TimerInfo.lastTimeChecked = 0;
		gameInfo.match3TimerInfo.currTimerTick = 0;
    }

	// ---------------------------

	// ---------------------------

	private static bool IsFirstRun()
    {
        // Only whether the key exists matters, not its value. Any launch after the first finds it
        // and returns false.
        if (PlayerPrefs.HasKey(_define.firstRunKey))
            return false;
		// Written and saved at once. Even if this launch ends before any SaveData, the next launch
		// takes the LoadData path and uses its defaults for the keys that are missing.
		PlayerPrefs.SetInt(_define.firstRunKey, 0);
		PlayerPrefs.Save();
        return true;
    }
    
    /// <summary>
    /// Runs on both paths before any saved data is read. It resets per-run counters and flags,
    /// creates a new gameInfo with three TimerInfo objects, gives the player an empty ball
    /// dictionary and encoded zero counts, and fills the static tables built in code: cats,
    /// upgrades, balls, push times, purchases, map balance, achievements, quests and fortune
    /// prizes. Every table is filled with Add, so this must run only once per process, which the
    /// Init guard ensures.
    /// </summary>
    private static void InitParams()
    {
        // load sound
        Sound = PlayerPrefs.GetFloat(_define.soundKey, 1f);
        currReward = -1;
		Player p = Player.Instance;
		// Both load paths then add the three ball types into this empty dictionary.
		p.GetInfo().playerBalls = new Dictionary<BallType, string>();
		p.GetInfo().lureCount = Base64Xor.Encode("0");
		p.GetInfo().energyPotionCount = Base64Xor.Encode("0");
		
		p.GetInfo().playerBalls = new Dictionary<BallType, string>();
		p.GetInfo().lureCount = Base64Xor.Encode("0");
		p.GetInfo().energyPotionCount = Base64Xor.Encode("0");
		// init args
		gameInfo = new GameInfo();
		// The current and selected cat ids start at 1, the first id in CatParams, and the current
		// ball starts as WOOL.
		gameInfo.currentCatId = 1;
		gameInfo.currentSelectedCatId = 1;
		gameInfo.currentBall = BallType.WOOL;
		// Spawned items are grouped by Vector2 position in a new empty dictionary on every Init.
		gameInfo.spawnedItemsList = new Dictionary<Vector2, List<SpawnItemInfo>>();
		gameInfo.playerPos = Vector2.zero;
		gameInfo.energyValue = 0;
		gameInfo.lastTimeEnergyChecked = 0;
		// These zeros are replaced straight away by either load path, which set 3, 5 and 5 unless
		// saved values exist.
		gameInfo.pvpFreeBattlesCount = 0;
		gameInfo.pvpBattlesCount = 0;
		gameInfo.match3BattlesCount = 0;
		// The three timers must exist before the load paths write lastTimeChecked and
		// currTimerTick on them.
		gameInfo.pvpTimerInfo = new TimerInfo();
		gameInfo.lureTimerInfo = new TimerInfo();
		gameInfo.match3TimerInfo = new TimerInfo();
		// Banner and dialog counters start each run at 0. Only stockDialogCounter is later
		// restored from PlayerPrefs.
		gameWinBannerCounter = 0;
		playerMenuBannerCounter = 0;
		mapBannerCounter = 0;
		stockDialogCounter = 0;
		notifyCount = 0;

        levelUp = false;
        playing = false;
        isAdvWindowShowed = false;
        wheelOfFortuneGameCount = 0; 

        // CatParams must be filled before LoadData, whose PvP team lookup searches it, and before
        // CheckOutCatInfo.
        LoadCatInfo();
        LoadCatUpgradeInfo();
        // Upgrade and ball tables are built in code and do not depend on saved data.
        LoadBallInfo();

        // 43200 equals 60*60*12. RARE is twice that and EPIC four times, and no other rarity gets
        // an entry.
        catPushTimeValues.Add(Rarity.COMMON,43200);
        catPushTimeValues.Add(Rarity.RARE,86400);
        catPushTimeValues.Add(Rarity.EPIC,172800);
        notifyRepeatTime = 43200;


        // Fresh arrays on every Init. LoadData replaces them when saved strings exist, and
        // LoadDefaultData assigns the same values again.
        catPushTime = new long[]{-1,-1,-2,-1};
        catPushId = new int[]{-1,-1,-1,-1};

		// IAP INIT
        PurchaseItemInfo.Add(_define.oneSimpleBallId, new BallPurchaseInfo(CostType.COINS, PurchaseType.BALL, BallType.WOOL , 10, 1) );
		// Ball entries take cost type, purchase type, ball type and two numbers. The coin-priced
		// packs pass nonzero first numbers (wool 10, 90, 400; silver 50, 450, 2000; gold 1000) and
		// second numbers 1, 10 or 50. The two MONEY-priced gold packs pass 0 and then 5 or 25.
		// Every MONEY-priced entry in this block passes 0 in the first numeric slot.
		PurchaseItemInfo.Add(_define.tenSimpleBallId, new BallPurchaseInfo(CostType.COINS, PurchaseType.BALL, BallType.WOOL  , 90, 10));
		PurchaseItemInfo.Add(_define.fiftySimpleBallId, new BallPurchaseInfo(CostType.COINS, PurchaseType.BALL, BallType.WOOL, 400, 50));

		PurchaseItemInfo.Add(_define.oneSilverBallId, new BallPurchaseInfo(CostType.COINS, PurchaseType.BALL, BallType.SILVER, 50, 1));
		PurchaseItemInfo.Add(_define.tenSilverBallId, new BallPurchaseInfo(CostType.COINS, PurchaseType.BALL, BallType.SILVER, 450, 10));
		PurchaseItemInfo.Add(_define.fiftySilverBallId, new BallPurchaseInfo(CostType.COINS, PurchaseType.BALL, BallType.SILVER, 2000, 50));

		PurchaseItemInfo.Add(_define.oneGoldenBallId, new BallPurchaseInfo(CostType.COINS, PurchaseType.BALL, BallType.GOLD, 1000, 1));
		PurchaseItemInfo.Add(_define.tenGoldenBallId, new BallPurchaseInfo(CostType.MONEY, PurchaseType.BALL, BallType.GOLD, 0, 5));
		PurchaseItemInfo.Add(_define.fiftyGoldenBallId, new BallPurchaseInfo(CostType.MONEY, PurchaseType.BALL, BallType.GOLD, 0, 25));

		// Coin packs are MONEY-priced with 0 first and 500, 2000 or 10000 second.
		PurchaseItemInfo.Add(_define.smallCoinsPackId, new MoneyPurchaseInfo(CostType.MONEY, PurchaseType.COINS, 0, 500));
		PurchaseItemInfo.Add(_define.middleCoinsPackId, new MoneyPurchaseInfo(CostType.MONEY, PurchaseType.COINS, 0, 2000));
		PurchaseItemInfo.Add(_define.largeCoinsPackId, new MoneyPurchaseInfo(CostType.MONEY, PurchaseType.COINS, 0, 10000));

		// The first lure entry is COINS-priced with 2000 and gives 1. The other three are
		// MONEY-priced with 0 and give 1, 10 or 50.
		PurchaseItemInfo.Add(_define.lureOneId_free, new CountableItemPurchaseInfo(CostType.COINS, PurchaseType.LURE, 2000, 1));
		PurchaseItemInfo.Add(_define.lureOneId, new CountableItemPurchaseInfo(CostType.MONEY, PurchaseType.LURE, 0, 1));
		PurchaseItemInfo.Add(_define.lureTenId, new CountableItemPurchaseInfo(CostType.MONEY, PurchaseType.LURE, 0, 10));
		PurchaseItemInfo.Add(_define.lureFiftyId, new CountableItemPurchaseInfo(CostType.MONEY, PurchaseType.LURE, 0, 50));

		// Ticket packs are MONEY-priced with 0 first and 5, 30 or 100 second.
		PurchaseItemInfo.Add(_define.ticketSmallId, new CountableItemPurchaseInfo(CostType.MONEY, PurchaseType.TICKET, 0, 5));
		PurchaseItemInfo.Add(_define.ticketMiddlelId, new CountableItemPurchaseInfo(CostType.MONEY, PurchaseType.TICKET, 0, 30));
		PurchaseItemInfo.Add(_define.ticketBigId, new CountableItemPurchaseInfo(CostType.MONEY, PurchaseType.TICKET, 0, 100));

		// Each bundle is a list of three child entries with CostType.NONE (coins, gold balls,
		// lure), wrapped below in one MONEY-priced BundleItemPurchaseInfo. bundleBegin holds 500
		// coins, 5 gold balls and 2 lures. bundleSmall is 1000/10/5, bundleMiddle 5000/20/10 and
		// bundleLarge 20000/50/50.
		List<PurchaseInfo> bundleBegin = new List<PurchaseInfo>();
		bundleBegin.Add(new MoneyPurchaseInfo(CostType.NONE, PurchaseType.COINS, 0, 500));
		bundleBegin.Add(new BallPurchaseInfo(CostType.NONE, PurchaseType.BALL, BallType.GOLD, 0, 5));
		bundleBegin.Add(new CountableItemPurchaseInfo(CostType.NONE, PurchaseType.LURE, 0, 2));

		List<PurchaseInfo> bundleSmall = new List<PurchaseInfo>();
		bundleSmall.Add(new MoneyPurchaseInfo(CostType.NONE, PurchaseType.COINS, 0, 1000));
		bundleSmall.Add(new BallPurchaseInfo(CostType.NONE, PurchaseType.BALL, BallType.GOLD, 0, 10));
		bundleSmall.Add(new CountableItemPurchaseInfo(CostType.NONE, PurchaseType.LURE, 0, 5));

		List<PurchaseInfo> bundleMiddle = new List<PurchaseInfo>();
		bundleMiddle.Add(new MoneyPurchaseInfo(CostType.NONE, PurchaseType.COINS, 0, 5000));
		bundleMiddle.Add(new BallPurchaseInfo(CostType.NONE, PurchaseType.BALL, BallType.GOLD, 0, 20));
		bundleMiddle.Add(new CountableItemPurchaseInfo(CostType.NONE, PurchaseType.LURE, 0, 10));

		List<PurchaseInfo> bundleLarge = new List<PurchaseInfo>();
		bundleLarge.Add(new MoneyPurchaseInfo(CostType.NONE, PurchaseType.COINS, 0, 20000));
		bundleLarge.Add(new BallPurchaseInfo(CostType.NONE, PurchaseType.BALL, BallType.GOLD, 0, 50));
		bundleLarge.Add(new CountableItemPurchaseInfo(CostType.NONE, PurchaseType.LURE, 0, 50));


		// Bundle entries carry only their child list and no numeric price.
		PurchaseItemInfo.Add(_define.bundleBeginId, new BundleItemPurchaseInfo(CostType.MONEY, PurchaseType.BUNDLE, bundleBegin));
		PurchaseItemInfo.Add(_define.bundleSmallId, new BundleItemPurchaseInfo(CostType.MONEY, PurchaseType.BUNDLE, bundleSmall));
		PurchaseItemInfo.Add(_define.bundleMiddleId, new BundleItemPurchaseInfo(CostType.MONEY, PurchaseType.BUNDLE, bundleMiddle));
		PurchaseItemInfo.Add(_define.bundleLargeId, new BundleItemPurchaseInfo(CostType.MONEY, PurchaseType.BUNDLE, bundleLarge));

		// No-ads action. The order matters: availableAd is cleared before SaveData so that false
		// is written under advInitKey, and the preloading scene loads only after the save.
		PurchaseItemInfo.Add(_define.noAdsId, new ActionPurchaseInfo(CostType.MONEY, PurchaseType.ACTION, 0, delegate {
			// The singleton's Init is called with both flags false before the flag change is
			// stored.
			Dordevel.Dordevel.getInstance().Init(false,false);
			availableAd = false;
			// Persists availableAd = false at once. On later launches LoadData reads it back as
			// false, because it compares the stored int with 1.
			SaveData();
			StaticData.isBannerRequested = false;
			// Reloads from the preloading scene. Init will not run again in this process, because
			// sIsInited stays true.
			SceneManager.LoadScene("preloading");
		}));
		// Free-coins action, with CostType.ACTION. If FreeCoinsController reports available, a
		// rewarded video is shown with ShopController's GetFreeCoins as its callback. Otherwise
		// UIController's ShowFreeMoneyCdWindow is shown.
		PurchaseItemInfo.Add(_define.freeCoinsId, new ActionPurchaseInfo(CostType.ACTION, PurchaseType.ACTION, 0, delegate {
            if (FreeCoinsController.GetInstance().IsAvailable())
                Dordevel.Dordevel.getInstance().ShowVideo(AdType.REWARDED, ShopController.GetInstance().GetFreeCoins, null, null); 
            else
                UIController.GetInstance().ShowFreeMoneyCdWindow();
		}));
		
		// Keys 1 to 6 carry cats, balls and coins numbers that shrink as the key grows, from 2/3/8
		// at key 1 to 1/1/4 at key 6. Keys 1 and 2 are identical.
		MapItemsBalanceInfo.Add(1,new MapItemInfo(){
			cats = 2,
			balls = 3,
			coins = 8
		});
		MapItemsBalanceInfo.Add(2,new MapItemInfo(){
			cats = 2,
			balls = 3,
			coins = 8
		});
		MapItemsBalanceInfo.Add(3,new MapItemInfo(){
			cats = 2,
			balls = 2,
			coins = 7
		});
		MapItemsBalanceInfo.Add(4,new MapItemInfo(){
			cats = 2,
			balls = 2,
			coins = 6
		});
		MapItemsBalanceInfo.Add(5,new MapItemInfo(){
			cats = 1,
			balls = 1,
			coins = 5
		});
		MapItemsBalanceInfo.Add(6,new MapItemInfo(){
			cats = 1,
			balls = 1,
			coins = 4
		});
		
        // ACHIEVES
		AchieveStore.Add ( new SimpleAchive(1, AchieveTimeDelay.BASE, 0, 
		                                    PlayerAction.SPEND_BALL, 1,          
		                                    new AchieveReward(){typeOfBall = BallType.WOOL, ballsCount = 50},false));
		
		// Achievements 1 to 8 and 11 are SimpleAchive entries with one PlayerAction and a target
		// number. Each reward gives one ball type and a count, for example id 5 needs 2000
		// SPEND_BALL for 5 gold balls. Every entry passes false as its last argument.
		AchieveStore.Add ( new SimpleAchive(2, AchieveTimeDelay.BASE, 0, 
		                                    PlayerAction.SPEND_BALL, 1,          
		                                    new AchieveReward(){typeOfBall = BallType.WOOL, ballsCount = 10},false));
		
		AchieveStore.Add ( new SimpleAchive(3, AchieveTimeDelay.BASE, 0, 
		                                    PlayerAction.CATCH_CAT, 30,          
		                                    new AchieveReward(){typeOfBall = BallType.WOOL, ballsCount = 30},false));

		AchieveStore.Add ( new SimpleAchive(4, AchieveTimeDelay.BASE, 0, 
		                                    PlayerAction.SPEND_BALL, 500,          
		                                    new AchieveReward(){typeOfBall = BallType.SILVER, ballsCount = 10},false));
		
		AchieveStore.Add ( new SimpleAchive(5, AchieveTimeDelay.BASE, 0, 
		                                    PlayerAction.SPEND_BALL, 2000,          
		                                    new AchieveReward(){typeOfBall = BallType.GOLD, ballsCount = 5},false));

		AchieveStore.Add ( new SimpleAchive(6, AchieveTimeDelay.BASE, 0, 
		                                    PlayerAction.CATCH_CAT, 1,          
		                                    new AchieveReward(){typeOfBall = BallType.WOOL, ballsCount = 5},false));
		
		AchieveStore.Add ( new SimpleAchive(7, AchieveTimeDelay.BASE, 0, 
		                                    PlayerAction.CATCH_CAT, 40,          
		                                    new AchieveReward(){typeOfBall = BallType.SILVER, ballsCount = 5},false));
		
		AchieveStore.Add ( new SimpleAchive(8, AchieveTimeDelay.BASE, 0, 
		                                    PlayerAction.CATCH_CAT, 200,          
		                                    new AchieveReward(){typeOfBall = BallType.GOLD, ballsCount = 5},false));
		
		// ComplexAchive takes two dictionaries over CATCH_CAT and CATCH_ATTEMPT: one of zeros and
		// one of targets. Id 9 targets 1 and 1, and id 10 targets 1 and 10. Both use
		// AchieveTimeDelay.COUNT with 0.
		AchieveStore.Add ( new ComplexAchive(9, AchieveTimeDelay.COUNT, 0, 
		new Dictionary<PlayerAction, int>(){{PlayerAction.CATCH_CAT,0}, {PlayerAction.CATCH_ATTEMPT,0}},
		new Dictionary<PlayerAction, int>(){{PlayerAction.CATCH_CAT,1}, {PlayerAction.CATCH_ATTEMPT,1}},1,          
		new AchieveReward(){typeOfBall = BallType.WOOL, ballsCount = 10},false));
		
		AchieveStore.Add ( new ComplexAchive(10, AchieveTimeDelay.COUNT, 0, 
		new Dictionary<PlayerAction, int>(){{PlayerAction.CATCH_CAT,0}, {PlayerAction.CATCH_ATTEMPT,0}},
		new Dictionary<PlayerAction, int>(){{PlayerAction.CATCH_CAT,1}, {PlayerAction.CATCH_ATTEMPT,10}},1,          
		new AchieveReward(){typeOfBall = BallType.SILVER, ballsCount = 1},false));
		
		// The only achievement with AchieveTimeDelay.TIME and a nonzero delay, 60*60*12 = 43200.
		// It needs 50 CATCH_CAT for 5 gold balls.
		AchieveStore.Add ( new SimpleAchive(11, AchieveTimeDelay.TIME,  60*60*12, 
		PlayerAction.CATCH_CAT, 50,          
		new AchieveReward(){typeOfBall = BallType.GOLD, ballsCount = 5},false));
		
        // DAILY QUEST
		QuestStore.Add ( new DailyQuestInfo() { id = 1, act = PlayerAction.SPEND_BALL         , necessCount = 50 , 
		reward = new DailyQuestReward(){rewardCount = 3, rewardType = BallType.SILVER}
		});
		
		// Daily quests 1 to 4 each name one PlayerAction and a necessCount: 50 for SPEND_BALL, 10
		// for FIND_BALL, FIND_MONEY and CATCH_CAT. Every one rewards 3 silver balls.
		QuestStore.Add ( new DailyQuestInfo() { id = 2, act = PlayerAction.FIND_BALL          , necessCount = 10 , 
		reward = new DailyQuestReward(){rewardCount = 3, rewardType = BallType.SILVER}
		});
		
		QuestStore.Add ( new DailyQuestInfo() { id = 3, act = PlayerAction.FIND_MONEY         , necessCount = 10 , 
		reward = new DailyQuestReward(){rewardCount = 3, rewardType = BallType.SILVER}
		});

		QuestStore.Add ( new DailyQuestInfo() { id = 4, act = PlayerAction.CATCH_CAT         , necessCount = 10 , 
		reward = new DailyQuestReward(){rewardCount = 3, rewardType = BallType.SILVER}
		});

		// FORTUNE PRIZES

		FortunePrizes.Add(1, new BallRewardInfo(PurchaseType.BALL, BallType.WOOL, 1));
		// Ball prizes: keys 1 to 3 give 1, 5 and 10 wool balls, and keys 4 and 5 give one silver
		// and one gold ball.
		FortunePrizes.Add(2, new BallRewardInfo(PurchaseType.BALL, BallType.WOOL, 5));
		FortunePrizes.Add(3, new BallRewardInfo(PurchaseType.BALL, BallType.WOOL, 10));
		FortunePrizes.Add(4, new BallRewardInfo(PurchaseType.BALL, BallType.SILVER, 1));
		FortunePrizes.Add(5, new BallRewardInfo(PurchaseType.BALL, BallType.GOLD, 1));
		// Countable prizes: key 6 gives one ticket, key 7 one lure, and keys 8 to 10 give 10, 50
		// and 100 coins.
		FortunePrizes.Add(6, new CountableItemRewardInfo(PurchaseType.TICKET, 1));
		FortunePrizes.Add(7, new CountableItemRewardInfo(PurchaseType.LURE, 1));
		FortunePrizes.Add(8, new CountableItemRewardInfo(PurchaseType.COINS, 10));
		FortunePrizes.Add(9, new CountableItemRewardInfo(PurchaseType.COINS, 50));
		FortunePrizes.Add(10, new CountableItemRewardInfo(PurchaseType.COINS, 100));
	    
    }
    
	/// <summary>
	/// Recomputes available for each non-UNIQUE cat as level &gt;= levelOpen. For a level-12
	/// player, cats with levelOpen 1 or 10 become available and those with 15, 20, 25 or 30 do not,
	/// including ids 110 to 119, which the table creates as available. UNIQUE cats keep the false
	/// they are created with. It reads Player.Instance's level, so it must run after that level is
	/// loaded, and running it again brings the flags up to date.
	/// </summary>
	public static void CheckOutCatInfo() {
		for (int i=0;i<StaticData.CatParams.Count;i++) {
			if (StaticData.CatParams[i].rarity == Rarity.UNIQUE)
				continue;
			// The element is read, changed and stored back by index, so the update reaches the
			// list whether CatInfo is a value type or a reference type.
			var tmp = CatParams[i];
			tmp.available = Player.Instance.GetInfo().level >= tmp.levelOpen;
			CatParams[i] = tmp;
		}
	}

    /// <summary>
    /// Uses Add, so a second call would throw on key 1. It is reached only through InitParams.
    /// </summary>
    private static void LoadCatUpgradeInfo() {
		CatUpgradeParams.Add(1,1);
		CatUpgradeParams.Add(5,1.2f);
		CatUpgradeParams.Add(15,1.4f);
		CatUpgradeParams.Add(50,1.6f);
		CatUpgradeParams.Add(100,1.8f);
		CatUpgradeParams.Add(250,2f);
		CatUpgradeParams.Add(500,2.2f);
	}
    /// <summary>
    /// Adds 119 cats with ids 1 to 119 in order, so each cat's list index is its id minus 1. Each
    /// entry sets rarity, unlock level, agility, catchTime, catchCircle, xp and strength. The
    /// available flag here is only a starting value: CheckOutCatInfo replaces it for all but UNIQUE
    /// cats. LoadImage loads sprites for exactly ids 1 to 119, so the two ranges must stay matched.
    /// </summary>
    private static void LoadCatInfo()
    {
		// LV 1
		CatParams.Add (new CatInfo(){id = 1,   available = true , agility=1,  catchTime = 36, catchCircle = 1.37f, rarity=Rarity.COMMON    ,levelOpen=1, xp=33,  strength=14});
		CatParams.Add (new CatInfo(){id = 2,   available = true , agility=2,  catchTime = 43, catchCircle = 1.44f, rarity=Rarity.COMMON    ,levelOpen=1, xp=24,  strength=23});
		CatParams.Add (new CatInfo(){id = 3,   available = true , agility=1,  catchTime = 35, catchCircle = 1.40f, rarity=Rarity.COMMON    ,levelOpen=1, xp=34,  strength=35});
		CatParams.Add (new CatInfo(){id = 4,   available = true , agility=2,  catchTime = 43, catchCircle = 1.54f, rarity=Rarity.COMMON    ,levelOpen=1, xp=19,  strength=19});
		CatParams.Add (new CatInfo(){id = 5,   available = true , agility=1,  catchTime = 41, catchCircle = 1.40f, rarity=Rarity.COMMON    ,levelOpen=1, xp=25,  strength=24});
		CatParams.Add (new CatInfo(){id = 6,   available = true , agility=1,  catchTime = 34, catchCircle = 1.50f, rarity=Rarity.COMMON    ,levelOpen=1, xp=31,  strength=31});
		CatParams.Add (new CatInfo(){id = 7,   available = true , agility=2,  catchTime = 35, catchCircle = 1.27f, rarity=Rarity.COMMON    ,levelOpen=1, xp=48,  strength=48});
		CatParams.Add (new CatInfo(){id = 8,   available = true , agility=1,  catchTime = 34, catchCircle = 1.17f, rarity=Rarity.COMMON    ,levelOpen=1, xp=47,  strength=46});
		CatParams.Add (new CatInfo(){id = 9,   available = true , agility=2,  catchTime = 34, catchCircle = 1.30f, rarity=Rarity.COMMON    ,levelOpen=1, xp=47,  strength=47});
		CatParams.Add (new CatInfo(){id = 10,  available = true , agility=1,  catchTime = 32, catchCircle = 1.17f, rarity=Rarity.COMMON    ,levelOpen=1, xp=44,  strength=44});
		CatParams.Add (new CatInfo(){id = 11,  available = true , agility=2,  catchTime = 32, catchCircle = 1.37f, rarity=Rarity.RARE      ,levelOpen=1, xp=42,  strength=42});
		CatParams.Add (new CatInfo(){id = 12,  available = true , agility=3,  catchTime = 30, catchCircle = 1.30f, rarity=Rarity.RARE      ,levelOpen=1, xp=66,  strength=68});
		CatParams.Add (new CatInfo(){id = 13,  available = true , agility=2,  catchTime = 25, catchCircle = 1.17f, rarity=Rarity.RARE      ,levelOpen=1, xp=63,  strength=65});
		CatParams.Add (new CatInfo(){id = 14,  available = true , agility=3,  catchTime = 20, catchCircle = 1.30f, rarity=Rarity.RARE      ,levelOpen=1, xp=44,  strength=45});
		CatParams.Add (new CatInfo(){id = 15,  available = true , agility=3,  catchTime = 18, catchCircle = 1.20f, rarity=Rarity.RARE      ,levelOpen=1, xp=66,  strength=69});
		CatParams.Add (new CatInfo(){id = 16,  available = true , agility=4,  catchTime = 18, catchCircle = 1.17f, rarity=Rarity.EPIC      ,levelOpen=1, xp=60,  strength=61});
		CatParams.Add (new CatInfo(){id = 17,  available = true , agility=5,  catchTime = 18, catchCircle = 1.10f, rarity=Rarity.EPIC      ,levelOpen=1, xp=64,  strength=66});
		CatParams.Add (new CatInfo(){id = 18,  available = true , agility=6,  catchTime = 16, catchCircle = 1.17f, rarity=Rarity.EPIC      ,levelOpen=1, xp=56,  strength=59});
		CatParams.Add (new CatInfo(){id = 19,  available = true , agility=7,  catchTime = 16, catchCircle = 1.27f, rarity=Rarity.EPIC      ,levelOpen=1, xp=78,  strength=78});
		CatParams.Add (new CatInfo(){id = 20,  available = true , agility=8,  catchTime = 16, catchCircle = 0.97f, rarity=Rarity.EPIC      ,levelOpen=1, xp=83,  strength=92});
		CatParams.Add (new CatInfo(){id = 21,  available = true , agility=10, catchTime = 14, catchCircle = 1.20f, rarity=Rarity.LEGENDARY ,levelOpen=1, xp=84,  strength=107});
		CatParams.Add (new CatInfo(){id = 22,  available = true , agility=12, catchTime = 14, catchCircle = 1.24f, rarity=Rarity.LEGENDARY ,levelOpen=1, xp=101, strength=110});
		CatParams.Add (new CatInfo(){id = 23,  available = true , agility=14, catchTime = 12, catchCircle = 1.17f, rarity=Rarity.LEGENDARY ,levelOpen=1, xp=101, strength=115});
		CatParams.Add (new CatInfo(){id = 24,  available = true , agility=16, catchTime = 12, catchCircle = 1.10f, rarity=Rarity.LEGENDARY ,levelOpen=1, xp=110, strength=125});
		CatParams.Add (new CatInfo(){id = 25,  available = true , agility=18, catchTime = 10, catchCircle = 0.90f, rarity=Rarity.LEGENDARY ,levelOpen=1, xp=142, strength=160});
		CatParams.Add (new CatInfo(){id = 26,  available = true , agility=2,  catchTime = 35, catchCircle = 1.50f, rarity=Rarity.COMMON    ,levelOpen=1, xp=41,  strength=41});
		CatParams.Add (new CatInfo(){id = 27,  available = true , agility=1,  catchTime = 30, catchCircle = 1.50f, rarity=Rarity.COMMON    ,levelOpen=1, xp=25,  strength=25});
		CatParams.Add (new CatInfo(){id = 28,  available = true , agility=2,  catchTime = 28, catchCircle = 1.40f, rarity=Rarity.COMMON    ,levelOpen=1, xp=34,  strength=36});
		CatParams.Add (new CatInfo(){id = 29,  available = true , agility=3,  catchTime = 32, catchCircle = 1.40f, rarity=Rarity.COMMON    ,levelOpen=1, xp=25,  strength=26});
		CatParams.Add (new CatInfo(){id = 30,  available = true , agility=3,  catchTime = 25, catchCircle = 1.30f, rarity=Rarity.RARE      ,levelOpen=1, xp=65,  strength=67});
		CatParams.Add (new CatInfo(){id = 31,  available = true , agility=4,  catchTime = 20, catchCircle = 1.20f, rarity=Rarity.RARE      ,levelOpen=1, xp=54,  strength=53});
		CatParams.Add (new CatInfo(){id = 32,  available = true , agility=7,  catchTime = 18, catchCircle = 1.00f, rarity=Rarity.EPIC      ,levelOpen=1, xp=85,  strength=96});
		CatParams.Add (new CatInfo(){id = 33,  available = true , agility=3,  catchTime = 16, catchCircle = 0.90f, rarity=Rarity.EPIC      ,levelOpen=1, xp=74,  strength=74});
		CatParams.Add (new CatInfo(){id = 34,  available = true , agility=18, catchTime = 12, catchCircle = 0.80f, rarity=Rarity.LEGENDARY ,levelOpen=1, xp=139, strength=150});
		CatParams.Add (new CatInfo(){id = 35,  available = true , agility=20, catchTime = 10, catchCircle = 0.70f, rarity=Rarity.LEGENDARY ,levelOpen=1, xp=142, strength=165});

		// LV 10
		CatParams.Add (new CatInfo(){id = 36,  available = false, agility=1,  catchTime = 40, catchCircle = 1.50f, rarity=Rarity.COMMON    ,levelOpen=10, xp=35,  strength=37});
		// Ids 36 to 44 unlock at level 10, and CheckOutCatInfo turns them available once the
		// player reaches it.
		CatParams.Add (new CatInfo(){id = 37,  available = false, agility=2,  catchTime = 30, catchCircle = 1.30f, rarity=Rarity.COMMON    ,levelOpen=10, xp=28,  strength=29});
		CatParams.Add (new CatInfo(){id = 38,  available = false, agility=1,  catchTime = 35, catchCircle = 1.27f, rarity=Rarity.COMMON    ,levelOpen=10, xp=31,  strength=32});
		CatParams.Add (new CatInfo(){id = 39,  available = false, agility=2,  catchTime = 25, catchCircle = 1.17f, rarity=Rarity.COMMON    ,levelOpen=10, xp=25,  strength=27});
		CatParams.Add (new CatInfo(){id = 40,  available = false, agility=3,  catchTime = 25, catchCircle = 1.17f, rarity=Rarity.RARE      ,levelOpen=10, xp=55,  strength=57});
		CatParams.Add (new CatInfo(){id = 41,  available = false, agility=4,  catchTime = 20, catchCircle = 1.30f, rarity=Rarity.RARE      ,levelOpen=10, xp=54,  strength=54});
		CatParams.Add (new CatInfo(){id = 42,  available = false, agility=3,  catchTime = 18, catchCircle = 1.20f, rarity=Rarity.RARE      ,levelOpen=10, xp=60,  strength=62});
		CatParams.Add (new CatInfo(){id = 43,  available = false, agility=6,  catchTime = 15, catchCircle = 0.90f, rarity=Rarity.EPIC      ,levelOpen=10, xp=76,  strength=76});
		CatParams.Add (new CatInfo(){id = 44,  available = false, agility=19, catchTime = 12, catchCircle = 0.70f, rarity=Rarity.LEGENDARY ,levelOpen=10, xp=150, strength=180});
		
		// LV 15
		CatParams.Add (new CatInfo(){id = 45,  available = false, agility=3,  catchTime = 18, catchCircle = 1.10f, rarity=Rarity.RARE      ,levelOpen=15, xp=50,  strength=50});
		CatParams.Add (new CatInfo(){id = 46,  available = false, agility=4,  catchTime = 19, catchCircle = 1.20f, rarity=Rarity.RARE      ,levelOpen=15, xp=52,  strength=52});
		CatParams.Add (new CatInfo(){id = 47,  available = false, agility=4,  catchTime = 20, catchCircle = 1.30f, rarity=Rarity.RARE      ,levelOpen=15, xp=54,  strength=55});
		CatParams.Add (new CatInfo(){id = 48,  available = false, agility=5,  catchTime = 21, catchCircle = 1.20f, rarity=Rarity.RARE      ,levelOpen=15, xp=58,  strength=60});
		CatParams.Add (new CatInfo(){id = 49,  available = false, agility=5,  catchTime = 22, catchCircle = 1.10f, rarity=Rarity.RARE      ,levelOpen=15, xp=60,  strength=63});
		CatParams.Add (new CatInfo(){id = 50,  available = false, agility=10, catchTime = 14, catchCircle = 1.00f, rarity=Rarity.EPIC      ,levelOpen=15, xp=75,  strength=75});
		CatParams.Add (new CatInfo(){id = 51,  available = false, agility=9,  catchTime = 15, catchCircle = 1.00f, rarity=Rarity.EPIC      ,levelOpen=15, xp=80,  strength=80});
		CatParams.Add (new CatInfo(){id = 52,  available = false, agility=8,  catchTime = 16, catchCircle = 1.00f, rarity=Rarity.EPIC      ,levelOpen=15, xp=85,  strength=98});
		CatParams.Add (new CatInfo(){id = 53,  available = false, agility=20, catchTime = 12, catchCircle = 0.80f, rarity=Rarity.LEGENDARY ,levelOpen=15, xp=160, strength=210});
		CatParams.Add (new CatInfo(){id = 54,  available = false, agility=18, catchTime = 10, catchCircle = 0.70f, rarity=Rarity.LEGENDARY ,levelOpen=15, xp=165, strength=220});
		
		// LV 1
		CatParams.Add (new CatInfo(){id = 55,  available = true , agility=1,  catchTime = 40, catchCircle = 1.50f, rarity=Rarity.COMMON    ,levelOpen=1, xp=35,  strength=38});
		// Ids 55 to 64 are open from level 1, like the first group.
		CatParams.Add (new CatInfo(){id = 56,  available = true , agility=2,  catchTime = 30, catchCircle = 1.30f, rarity=Rarity.COMMON    ,levelOpen=1, xp=28,  strength=30});
		CatParams.Add (new CatInfo(){id = 57,  available = true , agility=1,  catchTime = 35, catchCircle = 1.27f, rarity=Rarity.COMMON    ,levelOpen=1, xp=31,  strength=33});
		CatParams.Add (new CatInfo(){id = 58,  available = true , agility=2,  catchTime = 25, catchCircle = 1.17f, rarity=Rarity.COMMON    ,levelOpen=1, xp=25,  strength=28});
		CatParams.Add (new CatInfo(){id = 59,  available = true , agility=3,  catchTime = 25, catchCircle = 1.17f, rarity=Rarity.RARE      ,levelOpen=1, xp=55,  strength=58});
		CatParams.Add (new CatInfo(){id = 60,  available = true , agility=4,  catchTime = 20, catchCircle = 1.30f, rarity=Rarity.RARE      ,levelOpen=1, xp=54,  strength=56});
		CatParams.Add (new CatInfo(){id = 61,  available = true , agility=3,  catchTime = 18, catchCircle = 1.20f, rarity=Rarity.RARE      ,levelOpen=1, xp=60,  strength=64});
		CatParams.Add (new CatInfo(){id = 62,  available = true , agility=6,  catchTime = 15, catchCircle = 0.90f, rarity=Rarity.EPIC      ,levelOpen=1, xp=76,  strength=77});
		CatParams.Add (new CatInfo(){id = 63,  available = true , agility=7,  catchTime = 18, catchCircle = 1.00f, rarity=Rarity.EPIC      ,levelOpen=1, xp=80,  strength=82});
		CatParams.Add (new CatInfo(){id = 64,  available = true , agility=18, catchTime = 10, catchCircle = 0.90f, rarity=Rarity.LEGENDARY ,levelOpen=1, xp=150, strength=190});

		// UNIQUE
		CatParams.Add (new CatInfo(){id = 65,  available = false, agility=10, catchTime = 16, catchCircle = 1.27f, rarity=Rarity.UNIQUE    ,levelOpen=1, xp=80,  strength=84});
		// Ids 65 to 74 are UNIQUE. CheckOutCatInfo skips them, so they stay unavailable whatever
		// the level.
		CatParams.Add (new CatInfo(){id = 66,  available = false, agility=10, catchTime = 16, catchCircle = 1.17f, rarity=Rarity.UNIQUE    ,levelOpen=1, xp=80,  strength=86});
		CatParams.Add (new CatInfo(){id = 67,  available = false, agility=11, catchTime = 15, catchCircle = 0.97f, rarity=Rarity.UNIQUE    ,levelOpen=1, xp=80,  strength=88});
		CatParams.Add (new CatInfo(){id = 68,  available = false, agility=11, catchTime = 15, catchCircle = 0.90f, rarity=Rarity.UNIQUE    ,levelOpen=1, xp=80,  strength=90});
		CatParams.Add (new CatInfo(){id = 69,  available = false, agility=12, catchTime = 14, catchCircle = 0.90f, rarity=Rarity.UNIQUE    ,levelOpen=1, xp=90,  strength=100});
		CatParams.Add (new CatInfo(){id = 70,  available = false, agility=16, catchTime = 20, catchCircle = 1.10f, rarity=Rarity.UNIQUE    ,levelOpen=1, xp=120, strength=155});
		CatParams.Add (new CatInfo(){id = 71,  available = false, agility=10, catchTime = 18, catchCircle = 1.17f, rarity=Rarity.UNIQUE    ,levelOpen=1, xp=90,  strength=105});
		CatParams.Add (new CatInfo(){id = 72,  available = false, agility=18, catchTime = 18, catchCircle = 1.27f, rarity=Rarity.UNIQUE    ,levelOpen=1, xp=100, strength=120});
		CatParams.Add (new CatInfo(){id = 73,  available = false, agility=12, catchTime = 18, catchCircle = 1.10f, rarity=Rarity.UNIQUE    ,levelOpen=1, xp=110, strength=130});
		CatParams.Add (new CatInfo(){id = 74,  available = false, agility=14, catchTime = 16, catchCircle = 1.20f, rarity=Rarity.UNIQUE    ,levelOpen=1, xp=80,  strength=95});

		// LV 1
		CatParams.Add (new CatInfo(){id = 75,  available = true , agility=2,  catchTime = 43, catchCircle = 1.44f, rarity=Rarity.COMMON    ,levelOpen=1, xp=24,  strength=23});
		// Ids 75 to 86 are open from level 1.
		CatParams.Add (new CatInfo(){id = 76,  available = true , agility=2,  catchTime = 43, catchCircle = 1.54f, rarity=Rarity.COMMON    ,levelOpen=1, xp=19,  strength=18});
		CatParams.Add (new CatInfo(){id = 77,  available = true , agility=1,  catchTime = 34, catchCircle = 1.50f, rarity=Rarity.COMMON    ,levelOpen=1, xp=31,  strength=30});
		CatParams.Add (new CatInfo(){id = 78,  available = true , agility=1,  catchTime = 34, catchCircle = 1.17f, rarity=Rarity.COMMON    ,levelOpen=1, xp=47,  strength=47});
		CatParams.Add (new CatInfo(){id = 79,  available = true , agility=1,  catchTime = 32, catchCircle = 1.17f, rarity=Rarity.COMMON    ,levelOpen=1, xp=44,  strength=43});
		CatParams.Add (new CatInfo(){id = 80,  available = true , agility=3,  catchTime = 30, catchCircle = 1.30f, rarity=Rarity.RARE      ,levelOpen=1, xp=66,  strength=67});
		CatParams.Add (new CatInfo(){id = 81,  available = true , agility=3,  catchTime = 20, catchCircle = 1.30f, rarity=Rarity.RARE      ,levelOpen=1, xp=44,  strength=44});
		CatParams.Add (new CatInfo(){id = 82,  available = true , agility=4,  catchTime = 18, catchCircle = 1.17f, rarity=Rarity.EPIC      ,levelOpen=1, xp=60,  strength=60});
		CatParams.Add (new CatInfo(){id = 83,  available = true , agility=6,  catchTime = 16, catchCircle = 1.17f, rarity=Rarity.EPIC      ,levelOpen=1, xp=56,  strength=56});
		CatParams.Add (new CatInfo(){id = 84,  available = true , agility=8,  catchTime = 16, catchCircle = 0.97f, rarity=Rarity.EPIC      ,levelOpen=1, xp=83,  strength=83});
		CatParams.Add (new CatInfo(){id = 85,  available = true , agility=12, catchTime = 14, catchCircle = 1.24f, rarity=Rarity.LEGENDARY ,levelOpen=1, xp=101, strength=101});
		CatParams.Add (new CatInfo(){id = 86,  available = true , agility=16, catchTime = 12, catchCircle = 1.10f, rarity=Rarity.LEGENDARY ,levelOpen=1, xp=110, strength=130});

		// LV 20
		CatParams.Add (new CatInfo(){id = 87,  available = false, agility=1,  catchTime = 36, catchCircle = 1.37f, rarity=Rarity.COMMON    ,levelOpen=20, xp=32,  strength=32});
		// Ids 87 to 99 unlock at level 20.
		CatParams.Add (new CatInfo(){id = 88,  available = false, agility=1,  catchTime = 35, catchCircle = 1.40f, rarity=Rarity.COMMON    ,levelOpen=20, xp=34,  strength=34});
		CatParams.Add (new CatInfo(){id = 89,  available = false, agility=1,  catchTime = 41, catchCircle = 1.40f, rarity=Rarity.COMMON    ,levelOpen=20, xp=25,  strength=25});
		CatParams.Add (new CatInfo(){id = 90,  available = false, agility=2,  catchTime = 35, catchCircle = 1.27f, rarity=Rarity.COMMON    ,levelOpen=20, xp=48,  strength=51});
		CatParams.Add (new CatInfo(){id = 91,  available = false, agility=2,  catchTime = 34, catchCircle = 1.30f, rarity=Rarity.COMMON    ,levelOpen=20, xp=47,  strength=48});
		CatParams.Add (new CatInfo(){id = 92,  available = false, agility=2,  catchTime = 32, catchCircle = 1.37f, rarity=Rarity.RARE      ,levelOpen=20, xp=42,  strength=41});
		CatParams.Add (new CatInfo(){id = 93,  available = false, agility=2,  catchTime = 25, catchCircle = 1.17f, rarity=Rarity.RARE      ,levelOpen=20, xp=63,  strength=63});
		CatParams.Add (new CatInfo(){id = 94,  available = false, agility=3,  catchTime = 18, catchCircle = 1.20f, rarity=Rarity.RARE      ,levelOpen=20, xp=66,  strength=68});
		CatParams.Add (new CatInfo(){id = 95,  available = false, agility=5,  catchTime = 18, catchCircle = 1.10f, rarity=Rarity.EPIC      ,levelOpen=20, xp=64,  strength=65});
		CatParams.Add (new CatInfo(){id = 96,  available = false, agility=7,  catchTime = 16, catchCircle = 1.27f, rarity=Rarity.EPIC      ,levelOpen=20, xp=78,  strength=103});
		CatParams.Add (new CatInfo(){id = 97,  available = false, agility=10, catchTime = 14, catchCircle = 1.20f, rarity=Rarity.LEGENDARY ,levelOpen=20, xp=84,  strength=103});
		CatParams.Add (new CatInfo(){id = 98,  available = false, agility=14, catchTime = 12, catchCircle = 1.20f, rarity=Rarity.LEGENDARY ,levelOpen=20, xp=101, strength=105});
		CatParams.Add (new CatInfo(){id = 99,  available = false, agility=18, catchTime = 10, catchCircle = 0.90f, rarity=Rarity.LEGENDARY ,levelOpen=20, xp=142, strength=160});

		// LV 25
		CatParams.Add (new CatInfo(){id = 100, available = false, agility=6,  catchTime = 15, catchCircle = 0.90f, rarity=Rarity.EPIC      ,levelOpen=25, xp=76,  strength=74});
		// Ids 100 to 109 unlock at level 25.
		CatParams.Add (new CatInfo(){id = 101, available = false, agility=7,  catchTime = 18, catchCircle = 1.00f, rarity=Rarity.EPIC      ,levelOpen=25, xp=80,  strength=82});
		CatParams.Add (new CatInfo(){id = 102, available = false, agility=6,  catchTime = 16, catchCircle = 1.17f, rarity=Rarity.EPIC      ,levelOpen=25, xp=90,  strength=95});
		CatParams.Add (new CatInfo(){id = 103, available = false, agility=6,  catchTime = 15, catchCircle = 0.90f, rarity=Rarity.EPIC      ,levelOpen=25, xp=76,  strength=76});
		CatParams.Add (new CatInfo(){id = 104, available = false, agility=18, catchTime = 10, catchCircle = 0.90f, rarity=Rarity.LEGENDARY ,levelOpen=25, xp=150, strength=200});
		CatParams.Add (new CatInfo(){id = 105, available = false, agility=19, catchTime = 12, catchCircle = 0.70f, rarity=Rarity.LEGENDARY ,levelOpen=25, xp=100, strength=145});
		CatParams.Add (new CatInfo(){id = 106, available = false, agility=14, catchTime = 12, catchCircle = 1.17f, rarity=Rarity.LEGENDARY ,levelOpen=25, xp=101, strength=120});
		CatParams.Add (new CatInfo(){id = 107, available = false, agility=16, catchTime = 12, catchCircle = 1.10f, rarity=Rarity.LEGENDARY ,levelOpen=25, xp=110, strength=140});
		CatParams.Add (new CatInfo(){id = 108, available = false, agility=18, catchTime = 12, catchCircle = 0.80f, rarity=Rarity.LEGENDARY ,levelOpen=25, xp=139, strength=150});
		CatParams.Add (new CatInfo(){id = 109, available = false, agility=20, catchTime = 10, catchCircle = 0.70f, rarity=Rarity.LEGENDARY ,levelOpen=25, xp=142, strength=180});
		
		// LV 30
		CatParams.Add (new CatInfo(){id = 110, available = true , agility=2,  catchTime = 30, catchCircle = 1.27f, rarity=Rarity.COMMON    ,levelOpen=30, xp=33,  strength=35});
		// Ids 110 to 119 start as available but have levelOpen 30, so CheckOutCatInfo turns them
		// off below level 30.
		CatParams.Add (new CatInfo(){id = 111, available = true , agility=4,  catchTime = 20, catchCircle = 1.37f, rarity=Rarity.RARE      ,levelOpen=30, xp=63,  strength=63});
		CatParams.Add (new CatInfo(){id = 112, available = true , agility=5,  catchTime = 20, catchCircle = 1.17f, rarity=Rarity.RARE      ,levelOpen=30, xp=66,  strength=68});
		CatParams.Add (new CatInfo(){id = 113, available = true , agility=7,  catchTime = 15, catchCircle = 1.17f, rarity=Rarity.EPIC      ,levelOpen=30, xp=90,  strength=95});
		CatParams.Add (new CatInfo(){id = 114, available = true , agility=8,  catchTime = 15, catchCircle = 0.90f, rarity=Rarity.EPIC      ,levelOpen=30, xp=76,  strength=76});
		CatParams.Add (new CatInfo(){id = 115, available = true , agility=18, catchTime = 12, catchCircle = 0.70f, rarity=Rarity.LEGENDARY ,levelOpen=30, xp=100, strength=145});
		CatParams.Add (new CatInfo(){id = 116, available = true , agility=20, catchTime = 12, catchCircle = 1.17f, rarity=Rarity.LEGENDARY ,levelOpen=30, xp=101, strength=120});
		CatParams.Add (new CatInfo(){id = 117, available = true , agility=19, catchTime = 12, catchCircle = 1.10f, rarity=Rarity.LEGENDARY ,levelOpen=30, xp=110, strength=140});
		CatParams.Add (new CatInfo(){id = 118, available = true , agility=18, catchTime = 12, catchCircle = 0.80f, rarity=Rarity.LEGENDARY ,levelOpen=30, xp=139, strength=150});
		CatParams.Add (new CatInfo(){id = 119, available = true , agility=20, catchTime = 12, catchCircle = 0.70f, rarity=Rarity.LEGENDARY ,levelOpen=30, xp=142, strength=180});
	}

    /// <summary>
    /// Catch radii grow from 1.2 for WOOL to 2.8 for SILVER and 7.0 for GOLD, and only WOOL has
    /// isEscapeAble set.
    /// </summary>
    private  static void LoadBallInfo()
    {
		// PARAMS
        BallParams.Add (BallType.WOOL,new BallInfo(){ballType = BallType.WOOL, catchRadius = 1.2f, isEscapeAble = true});
        BallParams.Add (BallType.SILVER,new BallInfo(){ballType = BallType.SILVER, catchRadius = 2.8f, isEscapeAble = false});
        BallParams.Add (BallType.GOLD,new BallInfo(){ballType = BallType.GOLD, catchRadius = 7.0f, isEscapeAble = false});
        
        
    }
    
    #region #RESOURCE LOADING
    /// <summary>
    /// Loads prefabs, materials, audio and images through Resources. A single missing asset loads
    /// as null and is stored as null, but the sprite-sheet lookups in LoadImage throw when a named
    /// sprite is absent.
    /// </summary>
    private static void LoadResoures() {
		LoadPrefab ();
		LoadMaterial ();
		LoadAudio ();
		LoadImage ();
	}

    /// <summary>
    /// Two clips, keyed "click" and "christ_music".
    /// </summary>
    private static void LoadAudio()
    {
		Audio.Add ( "click", Resources.Load<AudioClip>("Audio/button"));
		Audio.Add ( "christ_music", Resources.Load<AudioClip>("Audio/christ_music"));
    }

    /// <summary>
    /// Loads all sprites into their dictionaries, mostly by picking named sprites out of
    /// multi-sprite sheets with LoadAll and First. First throws InvalidOperationException when a
    /// sheet lacks the expected name, so every name built here must exist in its sheet.
    /// </summary>
    private static void LoadImage()
    {
		// Each cats_name variable holds the same string as its cats_store_name partner. The paired
		// LoadAll calls therefore load the same sheets, and the paired lookups match the same
		// sprite names.
		string cats_name 				= "cats";
		string cats_1_name  			= "cats_1";
		string cats_2_name  			= "cats_2";
		string cats_3_name  			= "cats_3";
		string cats_4_name  			= "cats_4";
		string cats_store_name 			= "cats";
		string cats_store_1_name  		= "cats_1";
		string cats_store_2_name  		= "cats_2";
		string cats_store_3_name  		= "cats_3";
		string cats_store_4_name  		= "cats_4";
		string empty_cat_store_name 	= "cats_store_empty";
		string empty_cat_store_1_name  	= "cats_store_empty_1";
		string empty_cat_store_2_name  	= "cats_store_empty_2";
		string empty_cat_store_3_name  	= "cats_store_empty_3";
		string empty_cat_store_4_name  	= "cats_store_empty_4";
		// LoadAll returns every sprite in the sheet at that path, or an empty array if none is
		// found. An empty array makes the First lookups below throw.
		var tmpCatsImg 					= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+cats_store_name);
		var tmpCats1Img 				= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+cats_store_1_name);
		var tmpCats2Img 				= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+cats_store_2_name);
		var tmpCats3Img 				= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+cats_store_3_name);
		var tmpCats4Img 				= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+cats_store_4_name);
		var tmpEmptyCatsImg 			= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+cats_name);
		var tmpEmptyCats1Img 			= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+cats_1_name);
		var tmpEmptyCats2Img 			= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+cats_2_name);
		var tmpEmptyCats3Img 			= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+cats_3_name);
		var tmpEmptyCats4Img 			= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+cats_4_name);
		var tmpEmptyStroe 				= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+empty_cat_store_name);
		var tmpEmptyStroe1 				= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+empty_cat_store_1_name);
		var tmpEmptyStroe2 				= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+empty_cat_store_2_name);
		var tmpEmptyStroe3 				= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+empty_cat_store_3_name);
		var tmpEmptyStroe4 				= Resources.LoadAll<Sprite>("UIRedesign/CATS/cats/"+empty_cat_store_4_name);
		// CATS 1-25
		for (int i=1;i<26;i++) {
			// Sprites in the first sheet are named "cats_" plus the id, so id 7 looks up "cats_7".
			// Ids 1 to 25 come from this sheet.
			CatImages.Add(i, tmpEmptyCatsImg.Where(x=>x.name == cats_name+"_"+i.ToString()).First());
			CatCollectionImages.Add(i, tmpCatsImg.Where(x=>x.name == cats_store_name+"_"+i.ToString()).First());
		}
		// CATS 26-54
		for (int i=26;i<55;i++) {
			// Later sheets put their own name before the id, so id 30 looks up "cats_1_30" in
			// sheet cats_1. Ids 26 to 54 come from here.
			CatImages.Add(i, tmpEmptyCats1Img.Where(x=>x.name == cats_1_name+"_"+i.ToString()).First());
			CatCollectionImages.Add(i, tmpCats1Img.Where(x=>x.name == cats_store_1_name+"_"+i.ToString()).First());
		}
		// CATS 55-86
		for (int i=55;i<87;i++) {
			// Ids 55 to 86 come from sheet cats_2, for example "cats_2_60".
			CatImages.Add(i, tmpEmptyCats2Img.Where(x=>x.name == cats_2_name+"_"+i.ToString()).First());
			CatCollectionImages.Add(i, tmpCats2Img.Where(x=>x.name == cats_store_2_name+"_"+i.ToString()).First());
		}
		// CATS 87-109
		for (int i=87;i<110;i++) {
			// Ids 87 to 109 come from sheet cats_3.
			CatImages.Add(i, tmpEmptyCats3Img.Where(x=>x.name == cats_3_name+"_"+i.ToString()).First());
 			CatCollectionImages.Add(i, tmpCats3Img.Where(x=>x.name == cats_store_3_name+"_"+i.ToString()).First()); 
		}
		// CATS 110-
		for (int i=110;i<120;i++) {
			// Ids 110 to 119 come from sheet cats_4. The loop bound 120 matches the highest cat
			// id, 119.
			CatImages.Add(i, tmpEmptyCats4Img.Where(x=>x.name == cats_4_name+"_"+i.ToString()).First());
			CatCollectionImages.Add(i, tmpCats4Img.Where(x=>x.name == cats_store_4_name+"_"+i.ToString()).First());
		}
		// CATS EMPTY 1-25
		CatCollectionEmptyImages.Add(1,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_1").First());
		// The first empty-image sheet names its sprites "cats_store_empty_" plus the id, with no
		// sheet number in between.
		CatCollectionEmptyImages.Add(2,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_2").First());
		CatCollectionEmptyImages.Add(3,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_3").First());
		CatCollectionEmptyImages.Add(4,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_4").First());
		CatCollectionEmptyImages.Add(5,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_5").First());
		CatCollectionEmptyImages.Add(6,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_6").First());
		CatCollectionEmptyImages.Add(7,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_7").First());
		CatCollectionEmptyImages.Add(8,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_8").First());
		CatCollectionEmptyImages.Add(9,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_9").First());
		CatCollectionEmptyImages.Add(10,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_10").First());
		CatCollectionEmptyImages.Add(11,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_11").First());
		CatCollectionEmptyImages.Add(12,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_12").First());
		CatCollectionEmptyImages.Add(13,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_13").First());
		CatCollectionEmptyImages.Add(14,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_14").First());
		CatCollectionEmptyImages.Add(15,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_15").First());
		CatCollectionEmptyImages.Add(16,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_16").First());
		CatCollectionEmptyImages.Add(17,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_17").First());
		CatCollectionEmptyImages.Add(18,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_18").First());
		CatCollectionEmptyImages.Add(19,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_19").First());
		CatCollectionEmptyImages.Add(20,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_20").First());
		CatCollectionEmptyImages.Add(21,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_21").First());
		CatCollectionEmptyImages.Add(22,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_22").First());
		CatCollectionEmptyImages.Add(23,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_23").First());
		CatCollectionEmptyImages.Add(24,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_24").First());
		CatCollectionEmptyImages.Add(25,tmpEmptyStroe.Where(x=>x.name == "cats_store_empty_25").First());
		// CATS EMPTY 26-54
		CatCollectionEmptyImages.Add(26,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_26").First());
		// The other empty-image sheets put the sheet number before the id, so id 27 is
		// "cats_store_empty_1_27". Sheets 2, 3 and 4 cover ids 55 to 86, 87 to 109 and 110 to 119.
		CatCollectionEmptyImages.Add(27,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_27").First());
		CatCollectionEmptyImages.Add(28,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_28").First());
		CatCollectionEmptyImages.Add(29,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_29").First());
		CatCollectionEmptyImages.Add(30,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_30").First());
		CatCollectionEmptyImages.Add(31,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_31").First());
		CatCollectionEmptyImages.Add(32,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_32").First());
		CatCollectionEmptyImages.Add(33,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_33").First());
		CatCollectionEmptyImages.Add(34,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_34").First());
		CatCollectionEmptyImages.Add(35,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_35").First());
		CatCollectionEmptyImages.Add(36,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_36").First());
		CatCollectionEmptyImages.Add(37,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_37").First());
		CatCollectionEmptyImages.Add(38,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_38").First());
		CatCollectionEmptyImages.Add(39,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_39").First());
		CatCollectionEmptyImages.Add(40,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_40").First());
		CatCollectionEmptyImages.Add(41,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_41").First());
		CatCollectionEmptyImages.Add(42,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_42").First());
		CatCollectionEmptyImages.Add(43,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_43").First());
		CatCollectionEmptyImages.Add(44,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_44").First());
		CatCollectionEmptyImages.Add(45,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_45").First());
		CatCollectionEmptyImages.Add(46,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_46").First());
		CatCollectionEmptyImages.Add(47,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_47").First());
		CatCollectionEmptyImages.Add(48,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_48").First());
		CatCollectionEmptyImages.Add(49,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_49").First());
		CatCollectionEmptyImages.Add(50,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_50").First());
		CatCollectionEmptyImages.Add(51,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_51").First());
		CatCollectionEmptyImages.Add(52,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_52").First());
		CatCollectionEmptyImages.Add(53,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_53").First());
		CatCollectionEmptyImages.Add(54,tmpEmptyStroe1.Where(x=>x.name == "cats_store_empty_1_54").First());
		// CATS EMPTY 55-86
		CatCollectionEmptyImages.Add(55,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_55").First());
		CatCollectionEmptyImages.Add(56,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_56").First());
		CatCollectionEmptyImages.Add(57,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_57").First());
		CatCollectionEmptyImages.Add(58,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_58").First());
		CatCollectionEmptyImages.Add(59,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_59").First());
		CatCollectionEmptyImages.Add(60,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_60").First());
		CatCollectionEmptyImages.Add(61,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_61").First());
		CatCollectionEmptyImages.Add(62,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_62").First());
		CatCollectionEmptyImages.Add(63,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_63").First());
		CatCollectionEmptyImages.Add(64,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_64").First());
		CatCollectionEmptyImages.Add(65,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_65").First());
		CatCollectionEmptyImages.Add(66,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_66").First());
		CatCollectionEmptyImages.Add(67,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_67").First());
		CatCollectionEmptyImages.Add(68,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_68").First());
		CatCollectionEmptyImages.Add(69,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_69").First());
		CatCollectionEmptyImages.Add(70,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_70").First());
		CatCollectionEmptyImages.Add(71,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_71").First());
		CatCollectionEmptyImages.Add(72,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_72").First());
		CatCollectionEmptyImages.Add(73,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_73").First());
		CatCollectionEmptyImages.Add(74,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_74").First());
		CatCollectionEmptyImages.Add(75,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_75").First());
		CatCollectionEmptyImages.Add(76,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_76").First());
		CatCollectionEmptyImages.Add(77,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_77").First());
		CatCollectionEmptyImages.Add(78,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_78").First());
		CatCollectionEmptyImages.Add(79,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_79").First());
		CatCollectionEmptyImages.Add(80,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_80").First());
		CatCollectionEmptyImages.Add(81,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_81").First());
		CatCollectionEmptyImages.Add(82,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_82").First());
		CatCollectionEmptyImages.Add(83,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_83").First());
		CatCollectionEmptyImages.Add(84,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_84").First());
		CatCollectionEmptyImages.Add(85,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_85").First());
		CatCollectionEmptyImages.Add(86,tmpEmptyStroe2.Where(x=>x.name == "cats_store_empty_2_86").First());
        // CATS EMPTY 87 - 109
		CatCollectionEmptyImages.Add(87,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_87").First());
		CatCollectionEmptyImages.Add(88,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_88").First());
		CatCollectionEmptyImages.Add(89,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_89").First());
		CatCollectionEmptyImages.Add(90,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_90").First());
		CatCollectionEmptyImages.Add(91,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_91").First());
		CatCollectionEmptyImages.Add(92,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_92").First());
		CatCollectionEmptyImages.Add(93,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_93").First());
		CatCollectionEmptyImages.Add(94,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_94").First());
		CatCollectionEmptyImages.Add(95,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_95").First());
		CatCollectionEmptyImages.Add(96,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_96").First());
		CatCollectionEmptyImages.Add(97,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_97").First());
		CatCollectionEmptyImages.Add(98,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_98").First());
		CatCollectionEmptyImages.Add(99,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_99").First());
		CatCollectionEmptyImages.Add(100,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_100").First());
		CatCollectionEmptyImages.Add(101,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_101").First());
		CatCollectionEmptyImages.Add(102,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_102").First());
		CatCollectionEmptyImages.Add(103,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_103").First());
		CatCollectionEmptyImages.Add(104,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_104").First());
		CatCollectionEmptyImages.Add(105,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_105").First());
		CatCollectionEmptyImages.Add(106,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_106").First());
		CatCollectionEmptyImages.Add(107,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_107").First());
		CatCollectionEmptyImages.Add(108,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_108").First());
		CatCollectionEmptyImages.Add(109,tmpEmptyStroe3.Where(x=>x.name == "cats_store_empty_3_109").First());
        // CATS EMPTY 110 -
		CatCollectionEmptyImages.Add(110,tmpEmptyStroe4.Where(x=>x.name == "cats_store_empty_4_110").First());	
		CatCollectionEmptyImages.Add(111,tmpEmptyStroe4.Where(x=>x.name == "cats_store_empty_4_111").First());		
		CatCollectionEmptyImages.Add(112,tmpEmptyStroe4.Where(x=>x.name == "cats_store_empty_4_112").First());		
		CatCollectionEmptyImages.Add(113,tmpEmptyStroe4.Where(x=>x.name == "cats_store_empty_4_113").First());		
		CatCollectionEmptyImages.Add(114,tmpEmptyStroe4.Where(x=>x.name == "cats_store_empty_4_114").First());	
		CatCollectionEmptyImages.Add(115,tmpEmptyStroe4.Where(x=>x.name == "cats_store_empty_4_115").First());		
		CatCollectionEmptyImages.Add(116,tmpEmptyStroe4.Where(x=>x.name == "cats_store_empty_4_116").First());		
		CatCollectionEmptyImages.Add(117,tmpEmptyStroe4.Where(x=>x.name == "cats_store_empty_4_117").First());		
		CatCollectionEmptyImages.Add(118,tmpEmptyStroe4.Where(x=>x.name == "cats_store_empty_4_118").First());		
		CatCollectionEmptyImages.Add(119,tmpEmptyStroe4.Where(x=>x.name == "cats_store_empty_4_119").First());

        // Key -1 sits outside the cat id range and holds a separate ball-with-cat sprite in the
        // same dictionary.
        CatImages.Add(-1, Resources.Load<Sprite>("Images/ui/ball_with_cat"));
		// ACHIEVES IMAGES
		var tmpAchivesImg = Resources.LoadAll<Sprite>("Images/Art/achievs/achievs_1");
		// Keys 1 to 15 map to sprites "achievs_1_1" through "achievs_1_15" in the achievs_1 sheet.
		AchievementImages.Add(1, tmpAchivesImg.Where(x=>x.name == "achievs_1_1").First());
		AchievementImages.Add(2, tmpAchivesImg.Where(x=>x.name == "achievs_1_2").First());
		AchievementImages.Add(3, tmpAchivesImg.Where(x=>x.name == "achievs_1_3").First());
		AchievementImages.Add(4, tmpAchivesImg.Where(x=>x.name == "achievs_1_4").First());
		AchievementImages.Add(5, tmpAchivesImg.Where(x=>x.name == "achievs_1_5").First());
		AchievementImages.Add(6, tmpAchivesImg.Where(x=>x.name == "achievs_1_6").First());
		AchievementImages.Add(7, tmpAchivesImg.Where(x=>x.name == "achievs_1_7").First());
		AchievementImages.Add(8, tmpAchivesImg.Where(x=>x.name == "achievs_1_8").First());
		AchievementImages.Add(9, tmpAchivesImg.Where(x=>x.name == "achievs_1_9").First());
		AchievementImages.Add(10, tmpAchivesImg.Where(x=>x.name == "achievs_1_10").First());
		AchievementImages.Add(11, tmpAchivesImg.Where(x=>x.name == "achievs_1_11").First());
		AchievementImages.Add(12, tmpAchivesImg.Where(x=>x.name == "achievs_1_12").First());
		AchievementImages.Add(13, tmpAchivesImg.Where(x=>x.name == "achievs_1_13").First());
		AchievementImages.Add(14, tmpAchivesImg.Where(x=>x.name == "achievs_1_14").First());
		AchievementImages.Add(15, tmpAchivesImg.Where(x=>x.name == "achievs_1_15").First());


        // These are the same paths as UIImages' ball tag and the wheel's ball sprites, so several
        // keys share one loaded sprite.
        BallImages.Add (BallType.WOOL, Resources.Load<Sprite>("Images/map/ball1"));
        BallImages.Add (BallType.SILVER, Resources.Load<Sprite>("Images/map/ball2"));
        BallImages.Add (BallType.GOLD, Resources.Load<Sprite>("Images/map/ball3"));
        // quest
        DailyQuestImage.Add(1,Resources.Load<Sprite>("Images/daily/icon_1"));
        // Five icons are loaded, keys 1 to 5, while QuestStore defines quest ids 1 to 4.
        DailyQuestImage.Add(2,Resources.Load<Sprite>("Images/daily/icon_2"));
        DailyQuestImage.Add(3,Resources.Load<Sprite>("Images/daily/icon_3"));
        DailyQuestImage.Add(4,Resources.Load<Sprite>("Images/daily/icon_4"));
        DailyQuestImage.Add(5,Resources.Load<Sprite>("Images/daily/icon_5"));
        // shop
        foreach (var id in PurchasesId.Values)
            ShopItemImages.Add(id, Resources.Load<Sprite>("Images/shop/" + id));




        // ui elements
        UIImages.Add(_define.ballTag, Resources.Load<Sprite>("Images/map/ball1"));
        // Coin and lure icons are keyed by the same _define tags that LoadPrefab uses for their
        // prefabs.
        UIImages.Add(_define.moneyTag, Resources.Load<Sprite>("Images/map/coin"));
        UIImages.Add(_define.lureTag, Resources.Load<Sprite>("Images/map/food"));
		UIImages.Add("free_btn_light", Resources.Load<Sprite>("Images/shop/b_free_coins"));
		UIImages.Add("free_btn_dark", Resources.Load<Sprite>("Images/shop/b_free_coins_inactive"));
		UIImages.Add("free_coin_light", Resources.Load<Sprite>("Images/shop/free_coin_icon"));
		UIImages.Add("free_coin_dark", Resources.Load<Sprite>("Images/shop/free_coin_icon_inactive"));
		UIImages.Add("free_field_light", Resources.Load<Sprite>("Images/ui/b_free_coins"));
		UIImages.Add("free_field_dark", Resources.Load<Sprite>("Images/ui/b_free_coins_inactive"));
		UIImages.Add("add_battle_cat", Resources.Load<Sprite>("Images/pvp/b_add_fighter"));
		UIImages.Add("add_enemy_cat", Resources.Load<Sprite>("Images/pvp/b_add_enemy"));
		// Keys are the enum member names, MALE and FEMALE, so lookups must use
		// PlayerSex.ToString().
		UIImages.Add(PlayerSex.MALE.ToString(), Resources.Load<Sprite>("Images/player_choose/icon_pers1"));
		UIImages.Add(PlayerSex.FEMALE.ToString(), Resources.Load<Sprite>("Images/player_choose/icon_pers2"));
		// shared
		PlayerIconImages.Add(PlayerSex.NONE, Resources.Load<Sprite>("Images/map/location_user"));
		// The MALE and FEMALE icons come from the tutorial popup sprites, and NONE uses the map
		// location icon.
		PlayerIconImages.Add(PlayerSex.MALE, Resources.Load<Sprite>("UIRedesign/tutorial/popup1_pers1"));
		PlayerIconImages.Add(PlayerSex.FEMALE, Resources.Load<Sprite>("UIRedesign/tutorial/popup1_pers2"));
		// wheel
		WheelItemImages.Add(0, Resources.Load<Sprite>("Images/fortune_wheel/unknown"));
		// Keys 1 to 3 share ball1, and keys 8 to 10 share coins, matching the prize types at those
		// keys in FortunePrizes.
		WheelItemImages.Add(1, Resources.Load<Sprite>("Images/fortune_wheel/ball1"));
		WheelItemImages.Add(2, Resources.Load<Sprite>("Images/fortune_wheel/ball1"));
		WheelItemImages.Add(3, Resources.Load<Sprite>("Images/fortune_wheel/ball1"));
		WheelItemImages.Add(4, Resources.Load<Sprite>("Images/fortune_wheel/ball2"));
		WheelItemImages.Add(5, Resources.Load<Sprite>("Images/fortune_wheel/ball3"));
		WheelItemImages.Add(6, Resources.Load<Sprite>("Images/fortune_wheel/tickets"));
		WheelItemImages.Add(7, Resources.Load<Sprite>("Images/fortune_wheel/food"));
		WheelItemImages.Add(8, Resources.Load<Sprite>("Images/fortune_wheel/coins"));
		WheelItemImages.Add(9, Resources.Load<Sprite>("Images/fortune_wheel/coins"));
		WheelItemImages.Add(10, Resources.Load<Sprite>("Images/fortune_wheel/coins"));
		// popup
		PopupPrizeItemImages.Add(0, Resources.Load<Sprite>("Images/fortune_wheel/unknown"));
		// Same key layout as WheelItemImages, using the popup_ versions of each sprite.
		PopupPrizeItemImages.Add(1, Resources.Load<Sprite>("Images/fortune_wheel/popup_ball1"));
		PopupPrizeItemImages.Add(2, Resources.Load<Sprite>("Images/fortune_wheel/popup_ball1"));
		PopupPrizeItemImages.Add(3, Resources.Load<Sprite>("Images/fortune_wheel/popup_ball1"));
		PopupPrizeItemImages.Add(4, Resources.Load<Sprite>("Images/fortune_wheel/popup_ball2"));
		PopupPrizeItemImages.Add(5, Resources.Load<Sprite>("Images/fortune_wheel/popup_ball3"));
		PopupPrizeItemImages.Add(6, Resources.Load<Sprite>("Images/fortune_wheel/popup_tickets"));
		PopupPrizeItemImages.Add(7, Resources.Load<Sprite>("Images/fortune_wheel/popup_food"));
		PopupPrizeItemImages.Add(8, Resources.Load<Sprite>("Images/fortune_wheel/popup_coins"));
		PopupPrizeItemImages.Add(9, Resources.Load<Sprite>("Images/fortune_wheel/popup_coins"));
		PopupPrizeItemImages.Add(10, Resources.Load<Sprite>("Images/fortune_wheel/popup_coins"));
    }
    
    /// <summary>
    /// General prefabs are keyed by _define tags, and ball prefabs separately by BallType. Missing
    /// prefabs are stored as null rather than throwing.
    /// </summary>
    private static void LoadPrefab()
    {
        Prefab.Add(_define.catTag, Resources.Load<GameObject>("Prefab/CatPrefab"));
        Prefab.Add(_define.ballTag, Resources.Load<GameObject>("Prefab/BallPrefab"));
        Prefab.Add(_define.moneyTag, Resources.Load<GameObject>("Prefab/MoneyPrefab"));
        Prefab.Add(_define.lureTag, Resources.Load<GameObject>("Prefab/LurePrefab"));
		Prefab.Add(_define.catCollectionElementTag, Resources.Load<GameObject>("Prefab/CatCollectionPrefab"));
		Prefab.Add(_define.catPvPCollectionElementTag, Resources.Load<GameObject>("Prefab/CatPvPPrefab"));

		// ball 
		BallPrefabs.Add(BallType.WOOL, Resources.Load<GameObject>("Prefab/BallWool"));
		// Each ball type has its own prefab path, with GOLD at Prefab/BallGolden.
		BallPrefabs.Add(BallType.SILVER, Resources.Load<GameObject>("Prefab/BallSilver"));
		BallPrefabs.Add(BallType.GOLD, Resources.Load<GameObject>("Prefab/BallGolden"));
    }
 
    /// <summary>
    /// Four map materials are loaded from Textures/Material/Map, keyed by their file names.
    /// </summary>
    private static void LoadMaterial() {
 		// MATERIALS
 		MapMaterial.Add("Map"					, Resources.Load<Material>("Textures/Material/Map/Map"));
 		MapMaterial.Add("Road"					, Resources.Load<Material>("Textures/Material/Map/Road"));
 		MapMaterial.Add("Building"				, Resources.Load<Material>("Textures/Material/Map/Building"));
        MapMaterial.Add("Water"					, Resources.Load<Material>("Textures/Material/Map/Water"));
	}

    /// <summary>
    /// Runs last in LoadInfo. It fills AchieveColors keys 1 to 15 with fixed hex strings, and keys
    /// 4 and 5 share the same value.
    /// </summary>
    private static void LoadUtils() {
 		// ACHIEVES COLORS
 		AchieveColors.Add(1		, "#FEC833FF");
 		AchieveColors.Add(2		, "#073679FF");
 		AchieveColors.Add(3		, "#720C28FF");
 		AchieveColors.Add(4		, "#402831FF");
 		AchieveColors.Add(5		, "#402831FF");
 		AchieveColors.Add(6		, "#FFE04BFF");
 		AchieveColors.Add(7		, "#8AD309FF");
 		AchieveColors.Add(8		, "#59B203FF");
 		AchieveColors.Add(9		, "#C83329FF");
 		AchieveColors.Add(10	, "#5C2C82FF");
 		AchieveColors.Add(11	, "#C1D800FF");
		AchieveColors.Add(12	, "#f4e5b0FF");
		AchieveColors.Add(13	, "#9ba462FF");
		AchieveColors.Add(14	, "#4d2e10FF");
		AchieveColors.Add(15	, "#a3f4f6FF");
	}
    #endregion
    #endregion
}
