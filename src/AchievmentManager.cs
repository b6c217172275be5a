using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps the achievements (loaded on first use, saved after each action) and hands them the
/// player's actions. A completed achievement opens its window; closing it grants the reward.
/// </summary>
public class AchievmentManager
{
    private static AchievmentManager _instance;

    private List<Achieve> achievs;
    // completed, reward not taken yet; one window close takes one
    private Queue<Achieve> completedAchievs = new Queue<Achieve>();

    public static AchievmentManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new AchievmentManager();
            _instance.achievs = Serializator.LoadAchivs();
        }
        return _instance;
    }

    public List<Achieve> GetAchievs()
    {
        return achievs;
    }

    public List<Achieve> GetIncompletedAchievs()
    {
        return achievs.Where(x => !x.completed).ToList();
    }

    public void ReceiveMsg(PlayerAction act)
    {
        foreach (Achieve ach in GetIncompletedAchievs())
        {
            if (ach.Check(act))
            {
                completedAchievs.Enqueue(ach);
                UIController.GetInstance().ShowAchieveCompleteWindow(ach);
            }
        }
        Serializator.SaveAchivs(achievs);
    }

    public void GetRewardForCurrentAchieve()
    {
        AchieveReward reward = completedAchievs.Dequeue().reward;
        int count = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[reward.typeOfBall]));
        count += reward.ballsCount;
        Player.Instance.GetInfo().playerBalls[reward.typeOfBall] = Base64Xor.Encode(count.ToString());
        StaticData.SaveData();
    }
}
