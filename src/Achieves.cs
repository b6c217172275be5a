using System;
using System.Collections.Generic;

/// <summary>
/// An achievement: counts player actions up to necessCount. Kept across launches by
/// Serializator (BinaryFormatter), so it and all it holds are serializable.
/// </summary>
[Serializable]
public abstract class Achieve
{
	public int id;
	public int currCount;
	public int necessCount;
	public bool completed;
	public AchieveReward reward;
	protected AchieveTimeDelay delay;
	protected long delaySeconds;

	protected Achieve(int id, AchieveTimeDelay delay, long delaySeconds, int necessCount, AchieveReward reward, bool completed)
	{
		this.id = id;
		this.delay = delay;
		this.delaySeconds = delaySeconds;
		this.necessCount = necessCount;
		this.reward = reward;
		this.completed = completed;
	}

	public float GetProgress()
	{
		return (float)currCount / necessCount;
	}

	/// <summary>
	/// Counts the action if this achievement counts it. True when it has just been completed.
	/// </summary>
	public abstract bool Check(PlayerAction act);

	protected bool AddCount()
	{
		currCount++;
		completed = currCount >= necessCount;
		return completed;
	}
}

/// <summary>
/// Counts one action. With TIME the count must be reached within delaySeconds of its first
/// action, else it starts again.
/// </summary>
[Serializable]
public class SimpleAchive : Achieve
{
	private PlayerAction action;
	private long beginTime;

	public SimpleAchive(int id, AchieveTimeDelay delay, long delaySeconds, PlayerAction action, int necessCount, AchieveReward reward, bool completed)
		: base(id, delay, delaySeconds, necessCount, reward, completed)
	{
		this.action = action;
	}

	public override bool Check(PlayerAction act)
	{
		if (completed || act != action)
			return false;
		if (delay == AchieveTimeDelay.TIME)
		{
			long now = ConnectionManager.GetTime();
			if (currCount == 0 || now - beginTime > delaySeconds)
			{
				currCount = 0;
				beginTime = now;
			}
		}
		return AddCount();
	}
}

/// <summary>
/// Counts several actions: one count when every action has reached its target, after which the
/// actions count from their start again.
/// </summary>
[Serializable]
public class ComplexAchive : Achieve
{
	private Dictionary<PlayerAction, int> startProgress;
	private Dictionary<PlayerAction, int> progress;
	private Dictionary<PlayerAction, int> targets;

	public ComplexAchive(int id, AchieveTimeDelay delay, long delaySeconds, Dictionary<PlayerAction, int> startProgress, Dictionary<PlayerAction, int> targets, int necessCount, AchieveReward reward, bool completed)
		: base(id, delay, delaySeconds, necessCount, reward, completed)
	{
		this.startProgress = startProgress;
		this.progress = new Dictionary<PlayerAction, int>(startProgress);
		this.targets = targets;
	}

	public override bool Check(PlayerAction act)
	{
		if (completed || !targets.ContainsKey(act))
			return false;
		if (progress[act] < targets[act])
			progress[act]++;
		foreach (var target in targets)
		{
			if (progress[target.Key] < target.Value)
				return false;
		}
		progress = new Dictionary<PlayerAction, int>(startProgress);
		return AddCount();
	}
}

[Serializable]
public class AchieveReward
{
	public BallType typeOfBall;
	public int ballsCount;
}
