/*
 * Shows a finished daily quest with its reward and logs how long it took. Show keeps the quest, so
 * a later TakeReward call can add that reward to the player's balls.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompleteDailyQuestWindow : MonoBehaviour {

    [SerializeField]
    private Image questIcon;
    [SerializeField]
    private Text questTitle;
    [SerializeField]
    private Image rewardIcon;
    [SerializeField]
    private Text rewardText;
    private DailyQuest _currQuest;

    public void Show(DailyQuest dc)
    {
        _currQuest = dc;
        questIcon.sprite = StaticData.DailyQuestImage[dc.id];
        questTitle.text = Localizator.GetQuestText(dc.id);
        rewardText.text = dc.GetReward().rewardCount.ToString();
        rewardIcon.sprite = StaticData.BallImages[dc.GetReward().rewardType];

        // Seconds elapsed since the quest began, split into whole hours and leftover minutes; 5430
        // s gives 1 hour and 90 - 60 = 30 minutes, logged as "1:30".
        long diff = ConnectionManager.GetTime() - dc.beginTime;
        long hours = diff / 3600;
        long minutes = diff / 60 - hours * 60;
        Analytics.LogEvent(_define.dailyQuestComplete, new System.Collections.Generic.Dictionary<string, object>() { { _define.dailyQuestId, dc.id }, { _define.dailyQuestTime, hours + ":" + minutes } });
    }

    public void TakeReward()
    {
        if (_currQuest != null)
        {
            DailyQuestReward r = _currQuest.GetReward();
            // The balance is stored as a Base64Xor-encoded string, so it is decoded, parsed,
            // increased and encoded back into the same slot.
            int count = System.Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[r.rewardType]));
            count += r.rewardCount;
            Player.Instance.GetInfo().playerBalls[r.rewardType] = Base64Xor.Encode(count.ToString());
        }
    }
}
