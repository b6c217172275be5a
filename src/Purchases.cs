using System;
using System.Collections.Generic;

/// <summary>
/// One shop item: what it costs (coins, real money or an action) and what GetReward grants.
/// Real-money items carry cost 0, their price comes from the store.
/// </summary>
public abstract class PurchaseInfo
{
	public CostType costType;
	public PurchaseType type;
	public int cost;

	protected PurchaseInfo(CostType costType, PurchaseType type, int cost)
	{
		this.costType = costType;
		this.type = type;
		this.cost = cost;
	}

	public abstract void GetReward();
}

public class BallPurchaseInfo : PurchaseInfo
{
	private BallType ball;
	private int count;

	public BallPurchaseInfo(CostType costType, PurchaseType type, BallType ball, int cost, int count) : base(costType, type, cost)
	{
		this.ball = ball;
		this.count = count;
	}

	public override void GetReward()
	{
		new BallRewardInfo(type, ball, count).GetReward();
	}
}

public class MoneyPurchaseInfo : PurchaseInfo
{
	private int count;

	public MoneyPurchaseInfo(CostType costType, PurchaseType type, int cost, int count) : base(costType, type, cost)
	{
		this.count = count;
	}

	public override void GetReward()
	{
		new CountableItemRewardInfo(PurchaseType.COINS, count).GetReward();
	}
}

/// <summary>
/// Lures or lucky tickets, by type.
/// </summary>
public class CountableItemPurchaseInfo : PurchaseInfo
{
	private int count;

	public CountableItemPurchaseInfo(CostType costType, PurchaseType type, int cost, int count) : base(costType, type, cost)
	{
		this.count = count;
	}

	public override void GetReward()
	{
		new CountableItemRewardInfo(type, count).GetReward();
	}
}

/// <summary>
/// A bundle: buying it grants each of its items.
/// </summary>
public class BundleItemPurchaseInfo : PurchaseInfo
{
	private List<PurchaseInfo> items;

	public BundleItemPurchaseInfo(CostType costType, PurchaseType type, List<PurchaseInfo> items) : base(costType, type, 0)
	{
		this.items = items;
	}

	public override void GetReward()
	{
		for (int i = 0; i < items.Count; i++)
		{
			items[i].GetReward();
		}
	}
}

/// <summary>
/// An item that runs an action when bought (no ads, free coins).
/// </summary>
public class ActionPurchaseInfo : PurchaseInfo
{
	private Action action;

	public ActionPurchaseInfo(CostType costType, PurchaseType type, int cost, Action action) : base(costType, type, cost)
	{
		this.action = action;
	}

	public override void GetReward()
	{
		action();
	}
}
