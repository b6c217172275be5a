using System;

/// <summary>
/// A prize (wheel of fortune, PvP win): reward is the amount, GetReward grants it to the player.
/// </summary>
public abstract class RewardInfo
{
	public int reward;

	public abstract void GetReward();

	/// <summary>
	/// Adds count to a Base64Xor-encoded amount and returns it encoded again.
	/// </summary>
	protected static string Add(string encoded, int count)
	{
		int value = Convert.ToInt32(Base64Xor.Decode(encoded));
		value += count;
		return Base64Xor.Encode(value.ToString());
	}
}

public class BallRewardInfo : RewardInfo
{
	private BallType ball;

	public BallRewardInfo(PurchaseType type, BallType ball, int count)
	{
		this.ball = ball;
		reward = count;
	}

	public override void GetReward()
	{
		PlayerInfo info = Player.Instance.GetInfo();
		info.playerBalls[ball] = Add(info.playerBalls[ball], reward);
	}
}

/// <summary>
/// Coins, lures or lucky tickets, by type.
/// </summary>
public class CountableItemRewardInfo : RewardInfo
{
	private PurchaseType type;

	public CountableItemRewardInfo(PurchaseType type, int count)
	{
		this.type = type;
		reward = count;
	}

	public override void GetReward()
	{
		PlayerInfo info = Player.Instance.GetInfo();
		switch (type)
		{
			case PurchaseType.COINS:
				info.money = Add(info.money, reward);
				break;
			case PurchaseType.LURE:
				info.lureCount = Add(info.lureCount, reward);
				break;
			case PurchaseType.TICKET:
				info.luckyTicketCount = Add(info.luckyTicketCount, reward);
				break;
		}
	}
}
