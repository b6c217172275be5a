/// <summary>
/// Languages that Localizator has tables for.
/// </summary>
public enum Language
{
	RU,
	EN
}

/// <summary>
/// Rarity of a cat, from the most common up. The collection sorts by this order.
/// </summary>
public enum Rarity
{
	COMMON,
	RARE,
	EPIC,
	LEGENDARY,
	UNIQUE,
	PROMO
}

public enum PlayerSex
{
	NONE = 0,
	MALE = 1,
	FEMALE = 2
}

/// <summary>
/// Kind of a ball. WHITE is the ball shown before a kind is chosen.
/// </summary>
public enum BallType
{
	WOOL,
	SILVER,
	GOLD,
	WHITE
}

/// <summary>
/// Kind of an item spawned on the map.
/// </summary>
public enum SpawnItemType
{
	CAT,
	BALL,
	MONEY,
	LURE
}

/// <summary>
/// What a shop item is paid with. NONE marks the parts of a bundle, ACTION an item that runs an
/// action instead.
/// </summary>
public enum CostType
{
	COINS,
	MONEY,
	ACTION,
	NONE
}

public enum PurchaseType
{
	BALL,
	COINS,
	LURE,
	TICKET,
	BUNDLE,
	ACTION
}

/// <summary>
/// Player actions counted by achievements and daily quests.
/// </summary>
public enum PlayerAction
{
	SPEND_BALL,
	CATCH_CAT,
	CATCH_ATTEMPT,
	FIND_BALL,
	FIND_MONEY,
	PASS_DIST
}

/// <summary>
/// How an achievement counts: BASE over the whole game, COUNT in rounds of all its actions, TIME
/// within a span of seconds.
/// </summary>
public enum AchieveTimeDelay
{
	BASE,
	COUNT,
	TIME
}

/// <summary>
/// Screen the player is on.
/// </summary>
public enum GameState
{
	MENU,
	MAP_VIEW,
	GAME_VIEW,
	PLAYER_MENU,
	SHOP_VIEW,
	COLLECTION_VIEW,
	WHEEL_OF_FORTUNE
}

/// <summary>
/// What a rewarded video gives.
/// </summary>
public enum RewardType
{
	COINS,
	BALLS,
	TIME
}

/// <summary>
/// Where a cat collection element is shown.
/// </summary>
public enum CollectionType
{
	ATLAS,
	BATTLE
}

public enum BallState
{
	HIDDEN,
	READY,
	FLYING
}

/// <summary>
/// Phases of a PvP battle, in order.
/// </summary>
public enum BattlePhase
{
	PREPARING,
	FIND,
	READY,
	BATTLE
}

/// <summary>
/// Side of a PvP battle.
/// </summary>
public enum PlayerType
{
	PLAYER,
	ENEMY
}
