/*
 * Fills the achievement popup for one id: it finds the achievement's ball reward through
 * AchievmentManager, then sets the name, image, ball icon and ball count from Localizator and
 * StaticData.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The completed-achievement popup: the achievement and its reward of balls.
/// </summary>
public class TakeAchieveWindow : MonoBehaviour
{
    [SerializeField]
    private Text achieveName;
    [SerializeField]
    private Image achieveImage;
    [SerializeField]
    private Image rewardIcon;
    [SerializeField]
    private Text rewardText;

    public void Show(int achieveId)
    {
        // First throws when no achievement has this id, so Show must be given an id from
        // AchievmentManager's list.
        AchieveReward reward = AchievmentManager.GetInstance().GetAchievs().Where(x => x.id == achieveId).First().reward;
        achieveName.text = Localizator.GetAchiveName(achieveId);
        achieveImage.sprite = StaticData.AchievementImages[achieveId];
        rewardIcon.sprite = StaticData.BallImages[reward.typeOfBall];
        rewardText.text = reward.ballsCount.ToString();
    }
}
