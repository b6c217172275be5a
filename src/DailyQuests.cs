using System;

/// <summary>
/// A daily quest taken at beginTime (unix seconds): counts player actions up to necessCount.
/// Kept across launches by Serializator (BinaryFormatter), so it and all it holds are
/// serializable.
/// </summary>
[Serializable]
public abstract class DailyQuest
{
	public int id;
	public int currCount;
	public int necessCount;
	public long beginTime;
	public bool isExpired;
	public bool isComplete;
	protected DailyQuestReward reward;

	public DailyQuestReward GetReward()
	{
		return reward;
	}

	/// <summary>
	/// Counts one action if this quest counts it. True when the quest is complete.
	/// </summary>
	public bool Check(PlayerAction act)
	{
		return CheckWithParam(act, 1);
	}

	/// <summary>
	/// Counts count actions if this quest counts them. True when the quest is complete.
	/// </summary>
	public abstract bool CheckWithParam(PlayerAction act, int count);
}

/// <summary>
/// A quest of one action from StaticData.QuestStore, begun now.
/// </summary>
[Serializable]
public class SimpleDailyQuest : DailyQuest
{
	private PlayerAction act;

	public SimpleDailyQuest(DailyQuestInfo info)
	{
		id = info.id;
		act = info.act;
		necessCount = info.necessCount;
		reward = info.reward;
		beginTime = ConnectionManager.GetTime();
	}

	public override bool CheckWithParam(PlayerAction act, int count)
	{
		if (isComplete || act != this.act)
			return false;
		currCount = Math.Min(currCount + count, necessCount);
		isComplete = currCount >= necessCount;
		return isComplete;
	}
}

/// <summary>
/// A quest of StaticData.QuestStore.
/// </summary>
public class DailyQuestInfo
{
	public int id;
	public PlayerAction act;
	public int necessCount;
	public DailyQuestReward reward;
}

[Serializable]
public class DailyQuestReward
{
	public int rewardCount;
	public BallType rewardType;
}
