/*
 * Lists the current daily quests in pre-placed items or, when there are none, shows a label
 * counting down to the next quest. Init takes the manager's list and the current time, and
 * OnEnable fills one item per quest.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DailyQuestPanel : MonoBehaviour {

    [SerializeField]
    private RectTransform content;
    public int itemHeight;

    [SerializeField]
    private List<DailyQuestUIItem> items;
    [SerializeField]
    private Text noDailyQuestText;

    private List<DailyQuest> itemInfo;
    private long _currentTime;

    public void Init()
    {
        itemInfo = DailyQuestManager.GetInstance().GetQuests();

        for (int i = 0; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
        _currentTime = ConnectionManager.GetTime();
    }

    /// <summary>
    /// Init must run before this, and there must be at least as many items as quests.
    /// </summary>
    void OnEnable()
    {
        for (int i = 0; i < itemInfo.Count; i++)
        {
            items[i].gameObject.SetActive(true);
            items[i].Show(itemInfo[i], _currentTime);
        }
        if (itemInfo.Count == 0)
        {
            SetActiveNoQuestLabel(true);
        }
        else
        {
            SetActiveNoQuestLabel(false);
        }
    }

    private void SetActiveNoQuestLabel(bool active)
    {
        if (active)
        {
            long currTime = ConnectionManager.GetTime();
            // Seconds until the cooldown allows a new quest; 3725 gives "1:02:00", with the
            // minutes padded to two digits and the seconds always shown as 00.
            long diff = _define.dailyQuestCdTime - (currTime - StaticData.lastDailyQuestTime);
            long hours = diff / 3600;
            long minutes = diff / 60 - hours * 60;
            noDailyQuestText.text = Localizator.GetTextValue(_define.noAvailableQuests) + " " + hours.ToString() + ":" + (minutes < 10 ? "0" + minutes.ToString() : minutes.ToString()) + ":00";
        }
        noDailyQuestText.gameObject.SetActive(active);
    }
}
