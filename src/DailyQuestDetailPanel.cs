/*
 * Fills a panel with one daily quest's title, icon and progress as current/needed, and shows the
 * time left before it expires both as text and as a bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyQuestDetailPanel : MonoBehaviour {
    
    [SerializeField]
    private Text header;
    [SerializeField]
    private Image questIcon;
    [SerializeField]
    private Text progressText;
    [SerializeField]
    private Text timeLastText;
    [SerializeField]
    private ImageSlider timeLastBar;
    [SerializeField]
    private Text rewardValue;

    public void Init(DailyQuest dc)
    {
        header.text = Localizator.GetQuestText(dc.id);
        questIcon.sprite = StaticData.DailyQuestImage[dc.id];
        progressText.text = dc.currCount + "/" + dc.necessCount;

        // Seconds left of the quest's life; 3725 left gives 1 hour and 62 - 60 = 2 minutes, shown
        // as "1:2", and the bar shows that share of dailyQuestLifeTime.
        long diff = _define.dailyQuestLifeTime - (ConnectionManager.GetTime() - dc.beginTime);
        long hours = diff / 3600;
        long minutes = diff / 60 - hours * 60;
        
        timeLastBar.SetValue((float)diff / _define.dailyQuestLifeTime);
        timeLastText.text = hours.ToString() + ":" + minutes.ToString();
    }
}
