/*
 * Shows a daily quest's icon and fills both its title and its description with the quest's
 * localized text, looked up by its id.
 */
using UnityEngine;
using UnityEngine.UI;

public class TakeDailyQuestWindow : MonoBehaviour {

    [SerializeField]
    private Image questIcon;
    [SerializeField]
    private Text questTitle;
    [SerializeField]
    private Text questDescription;

    public void Show(DailyQuest dc)
    {
        questIcon.sprite = StaticData.DailyQuestImage[dc.id];
        questTitle.text = Localizator.GetQuestText(dc.id);
        questDescription.text = Localizator.GetQuestText(dc.id);
    }
}
