/// <summary>
/// Names and tunables of the game: time values, platform suffixes, shop product ids, PlayerPrefs
/// keys, prefab and tag keys, Localizator keys and analytics names.
/// </summary>
public static class _define
{
	// TIME (seconds; one timer tick is one timeStep)
	public const int timeStep = 1;
	/// <summary>
	/// With timeStep at 1, each BaseTimerManager tick is one second, so splashScreenTimer spans
	/// three ticks.
	/// </summary>
	public const int splashScreenTimer = 3;
	/// <summary>
	/// Two minutes; lureLifeTimeForTutorial below is the shorter 15-second value.
	/// </summary>
	public const int lureLifeTime = 120;
	public const int lureLifeTimeForTutorial = 15;
	public const int timeForAdBalls = 10;
	/// <summary>
	/// Both cooldowns are 1800 seconds, 30 minutes, and are long, the type of
	/// ConnectionManager.GetTime's unix seconds, so sums with it need no cast.
	/// </summary>
	public const long pvpCoolDownTime = 1800;
	public const long match3CoolDownTime = 1800;
	/// <summary>
	/// 21600 seconds is 6 hours, a quarter of dailyQuestLifeTime.
	/// </summary>
	public const long dailyQuestCdTime = 21600;
	/// <summary>
	/// DailyQuestUIItem shows this minus the quest's age as h:mm: a quest begun 3600 seconds ago
	/// leaves 82800 seconds, shown as 23:00; one begun 90 seconds ago leaves 86310, which is 23
	/// hours and 58 whole minutes, shown as 23:58.
	/// </summary>
	public const long dailyQuestLifeTime = 86400;
	/// <summary>
	/// The three retry times are floats and fall from 15 to 10 to 5 seconds.
	/// </summary>
	public const float firstRetryTime = 15;
	public const float secondRetryTime = 10;
	public const float thirdRetryTime = 5;
	public const float gps_update_time = 10;
	/// <summary>
	/// The only value in this group whose name is not a time.
	/// </summary>
	public const int freeMoneyReward = 50;
	// custom timer of one catch attempt
	public const string catchTime = "catch_time";

	// PLATFORM (suffixes of platform-specific Localizator keys)
	public const string androidCode = "_android";
	/// <summary>
	/// Both suffixes begin with an underscore, so appending one to a key such as shareText gives
	/// share_ios with no separator added.
	/// </summary>
	public const string iOSCode = "_ios";

	// SHOP PRODUCTS (also Localizator keys of the items' descriptions)
	public const string oneSimpleBallId = "one_ball";
	/// <summary>
	/// Product ids follow no single pattern (one_ball beside gold_1 and tikets_5), so each must be
	/// kept exactly as written; since they double as Localizator keys, changing one also means
	/// changing its localization entry.
	/// </summary>
	public const string tenSimpleBallId = "ten_ball";
	public const string fiftySimpleBallId = "fifty_ball";
	public const string oneSilverBallId = "one_silver_ball";
	public const string tenSilverBallId = "ten_silver_ball";
	public const string fiftySilverBallId = "fifty_silver_ball";
	public const string oneGoldenBallId = "gold_1";
	public const string tenGoldenBallId = "gold_10";
	public const string fiftyGoldenBallId = "gold_50";
	public const string freeCoinsId = "free_coins";
	public const string smallCoinsPackId = "coins_500";
	public const string middleCoinsPackId = "coins_2k";
	public const string largeCoinsPackId = "coins_10k";
	/// <summary>
	/// lureOneId_free and lureOneId are separate products with separate ids, "lure_1_free" and
	/// "lure_1".
	/// </summary>
	public const string lureOneId_free = "lure_1_free";
	public const string lureOneId = "lure_1";
	public const string lureTenId = "lure_10";
	public const string lureFiftyId = "lure_50";
	public const string ticketSmallId = "tikets_5";
	public const string ticketMiddlelId = "tikets_30";
	public const string ticketBigId = "tikets_100";
	public const string bundleBeginId = "pack_1";
	public const string bundleSmallId = "pack_2";
	public const string bundleMiddleId = "pack_3";
	public const string bundleLargeId = "pack_4";
	/// <summary>
	/// noAdsId is the short "ad", which no other id in this group repeats.
	/// </summary>
	public const string noAdsId = "ad";

	// PLAYERPREFS KEYS
	public const string firstRunKey = "first_run";
	/// <summary>
	/// PlayerPrefs finds values by these exact strings, so changing one leaves the value saved
	/// under the old string unread and the game sees it as unset; every value in this group is
	/// distinct, so no two settings overwrite each other.
	/// </summary>
	public const string soundKey = "sound";
	public const string advInitKey = "adv_init";
	public const string comicsShown = "comics_shown";
	public const string needQuestCompletePopup = "need_quest_complete_popup";
	public const string needAchieveCompletePopup = "need_achieve_complete_popup";
	public const string playerCatsKey = "player_cats";
	/// <summary>
	/// levelKey is "player_level_value", while the analytics parameter playerLevelKey is
	/// "player_level"; the two are not interchangeable.
	/// </summary>
	public const string levelKey = "player_level_value";
	public const string moneyKey = "money";
	public const string sexKey = "sex";
	/// <summary>
	/// One key for each of the three ball kinds offered in the game view, WOOL, SILVER and GOLD.
	/// </summary>
	public const string woolBallKey = "wool_balls";
	public const string silverBallKey = "silver_balls";
	public const string goldBallKey = "gold_balls";
	public const string lureCountKey = "lure_count";
	public const string ticketCountKey = "ticket_count";
	public const string totalCatsKey = "total_cats";
	public const string pvpTeamInfoKey = "pvp_team";
	public const string tokenKey = "token";
	public const string playerNameKey = "player_name";
	/// <summary>
	/// The stored string is "free_money_tick"; the value, not the field name, is what PlayerPrefs
	/// sees.
	/// </summary>
	public const string timerTickKey = "free_money_tick";
	public const string xpKey = "xp";
	public const string ballsCountKey = "balls_count";
	public const string nextLevelXpKey = "next_level_xp";
	/// <summary>
	/// lastTimeKey and lastActiveTime are two different keys, "last_time_played" and
	/// "last_time_active".
	/// </summary>
	public const string lastTimeKey = "last_time_played";
	public const string lastActiveTime = "last_time_active";
	public const string questTime = "last_daily_quest_time";
	public const string tutorialKey = "tutorial";
	public const string freeCoinsWindowShowedKey = "free_coins_window_showed";
	public const string totalSessionCount = "session_count";
	public const string notificationCounterKey = "notification_count";
	public const string catNotificationKey = "cat_notification_time";
	public const string catNotificationIdKey = "cat_notification_id";
	public const string stockDialogCounterKey = "stock_dialog_count";
	public const string pvpFreeBattlesCount = "pvp_free_battles_count";
	public const string pvpCountKey = "pvp_count";
	public const string match3CountKey = "match3_count";
	/// <summary>
	/// pvpTimerInfo, match3TimerInfo and lureTimerInfo each name their own entry, so the three are
	/// stored apart.
	/// </summary>
	public const string pvpTimerInfo = "pvp_timer_info";
	public const string match3TimerInfo = "match3_timer_info";
	public const string lureTimerInfo = "lure_timer_info";

	// PREFAB, IMAGE AND COLLIDER TAGS
	public const string catTag = "Cat";
	/// <summary>
	/// Tags are matched as written, capital letter included, so "Cat" and "cat" are different tags.
	/// </summary>
	public const string ballTag = "Ball";
	public const string moneyTag = "Money";
	public const string lureTag = "Lure";
	public const string catCollectionElementTag = "CatCollectionElement";
	public const string catPvPCollectionElementTag = "CatPvPCollectionElement";
	public const string mapTag = "Map";

	// LOCALIZATOR KEYS
	public const string achieveNotAvailable = "achieve_stub";
	/// <summary>
	/// Each value must exist as a key in the localization data; the strings, such as "achieve_stub"
	/// for achieveNotAvailable, need not match the field names.
	/// </summary>
	public const string achieveProgressCompletedText = "ach_completed";
	public const string addPvPWatchLabel = "pvp_add_text";
	public const string availableTimeLabel = "available_time_text";
	public const string dailyQuestNotAvailable = "daily_quest_stub";
	public const string dontHaveGPS = "do_not_have_gps";
	public const string levelText = "level";
	public const string levelUpPrefixLabel = "level_up_prefix";
	public const string menuWatchAdButtonActive = "menu_watch_ad";
	public const string menuWatchAdButtonInactive = "menu_watch_ad_in";
	public const string missText = "miss";
	public const string noAvailableAdv = "watch_ad_fail";
	public const string noAvailableItems = "items_add_text";
	public const string noAvailableQuests = "no_available_quests";
	/// <summary>
	/// The shown text comes from the localization entry for "turn_on", not from this string.
	/// </summary>
	public const string notAvailableButtonText = "turn_on";
	public const string notAvailableCats = "not_available_cats";
	public const string notAvailableGPS = "no_gps";
	public const string notAvailableGPSAndInternet = "no_gps_internet";
	public const string notAvailableInternet = "no_internet";
	public const string notAvailableItemsShopLabel = "go_to_shop";
	public const string shareText = "share";
	public const string tutorialLureLabel = "lure_window";
	public const string watchAdButtonLabel = "watch";
	public const string watchAdLabel = "show_ad";

	// ANALYTICS EVENTS
	public const string arModeActivated = "ar_mode_activated";
	/// <summary>
	/// What is sent is the string value, so pvpBattleBeginned goes out as "pvp_battle_began" and
	/// pvpEnemyFinded as "pvp_enemy_found"; renaming a field changes nothing sent, while changing a
	/// value sends a new event name.
	/// </summary>
	public const string arModeDeactivated = "ar_mode_deactivated";
	public const string badRandom = "pvp_bad_random";
	public const string pvpBattleBeginned = "pvp_battle_began";
	public const string pvpBattleEnded = "pvp_battle_ended";
	public const string pvpEnemyFinded = "pvp_enemy_found";
	public const string catCollectionActionKey = "screen_cat_collection";
	public const string gameScreenActionKey = "screen_game";
	public const string mapActionKey = "screen_map";
	public const string playerMenuActionKey = "screen_player_menu";
	public const string playerShopActionKey = "screen_shop";
	public const string wheelActionKey = "screen_wheel_of_fortune";
	public const string chooseBoyPers = "choose_boy_pers";
	public const string chooseGirlPers = "choose_girl_pers";
	public const string nameAlreaddyUsedPers = "name_already_used_pers";
	public const string persSuccess = "pers_success";
	public const string choosePersWindowShowed = "choose_pers_window_showed";
	public const string dailyQuestComplete = "daily_quest_complete";
	public const string dailyQuestTaken = "daily_quest_taken";
	public const string endSessionKey = "end_session";
	public const string gyroExists = "gyro_exists";
	public const string levelUpInfoKey = "level_up";
	public const string lureWasActivated = "lure_activated";
	public const string match3AddByWatching = "match3_add_by_watching";
	public const string noGPSWindowShowed = "no_gps_window_showed";
	public const string noinetrnetWindowShowed = "no_internet_window_showed";
	public const string tryGPSEnable = "try_gps_enable";
	public const string tryInternetEnable = "try_internet_enable";
	public const string purchaseSucKey = "purchase_success";
	public const string pvpAddByWatching = "pvp_add_by_watching";
	public const string pvpModeActivated = "pvp_mode_activated";
	public const string tutorialActionKey = "tutorial_action";
	public const string tutorialStepComplete = "tutorial_step_complete";

	// ANALYTICS PARAMETERS
	public const string dailyQuestId = "daily_quest_id";
	/// <summary>
	/// tutorialBeginKey and tutorialEndedKey below, "tutorial_begin" and "tutorial_ended", are
	/// parameter names here and are not the "tutorial" event that CustomeAnalitics.Tutorial logs.
	/// </summary>
	public const string dailyQuestTime = "daily_quest_time";
	public const string itemTypeKey = "item_type";
	/// <summary>
	/// "player_balls" is a parameter name and is not the PlayerPrefs key ballsCountKey,
	/// "balls_count".
	/// </summary>
	public const string playerBallsKey = "player_balls";
	public const string playerCatsCollectionKey = "player_cats_collection";
	public const string playerCatsCountCollectionKey = "player_cats_count";
	public const string playerLevelKey = "player_level";
	public const string playerLuresKey = "player_lures";
	public const string playerMoneyKey = "player_money";
	public const string pvpResult = "pvp_result";
	public const string tutorialBeginKey = "tutorial_begin";
	public const string tutorialEndedKey = "tutorial_ended";
}
