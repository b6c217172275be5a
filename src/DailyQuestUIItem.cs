using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the daily quest list: icon, title, progress and time left; a tap opens the quest's
/// details.
/// </summary>
public class DailyQuestUIItem : MonoBehaviour
{
    [SerializeField]
    private Image questIcon;
    [SerializeField]
    private Text questTitle;
    [SerializeField]
    private Text progressText;
    [SerializeField]
    private Text timeLastText;
    [SerializeField]
    private Button button;

    private DailyQuest quest;

    private void Awake()
    {
        button.onClick.AddListener(Click);
    }

    public void Show(DailyQuest quest, long currentTime)
    {
        this.quest = quest;
        questIcon.sprite = StaticData.DailyQuestImage[quest.id];
        questTitle.text = Localizator.GetQuestText(quest.id);
        progressText.text = quest.currCount + "/" + quest.necessCount;
        // Seconds left before the quest expires, shown as h:mm.
        long diff = _define.dailyQuestLifeTime - (currentTime - quest.beginTime);
        long hours = diff / 3600;
        long minutes = diff / 60 - hours * 60;
        timeLastText.text = hours.ToString() + ":" + (minutes < 10 ? "0" + minutes.ToString() : minutes.ToString());
    }

    private void Click()
    {
        UIController.GetInstance().ShowDetailQuestPanel(quest);
    }
}
