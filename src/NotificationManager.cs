using UnityEngine;

/// <summary>
/// Cat notifications for a player who comes back. At each start every cat slot (slot i is
/// Rarity i: COMMON, RARE, EPIC) is scheduled on the phone after its catPushTimeValues, and a
/// reminder repeating every notifyRepeatTime, whose id is kept in the last catPushId slot (it keeps
/// no time). A slot whose time passed while the game was closed gives a cat of its rarity (the
/// highest such slot), which the map spawns; the slot is cleared by scheduling it again.
/// </summary>
public class NotificationManager
{
    private static NotificationManager _instance;

    // The texts of the cat slots, by rarity.
    private static readonly string[] catTexts = { "common_cat", "rare_cat", "epic_cat" };

    public static NotificationManager GetInstance()
    {
        if (_instance == null)
            _instance = new NotificationManager();
        return _instance;
    }

    public void Init()
    {
        long now = ConnectionManager.GetTime();
        foreach (var slot in StaticData.catPushTimeValues)
        {
            int i = (int)slot.Key;
            if (StaticData.catPushTime[i] > 0 && StaticData.catPushTime[i] <= now)
            {
                StaticData.isRewarded = true;
                StaticData.currReward = i;
                Debug.Log("Notification reward: " + slot.Key);
            }
            StaticData.catPushTime[i] = now + slot.Value;
            StaticData.catPushId[i] = Schedule(StaticData.catPushId[i], Localizator.GetTextValue(catTexts[i]), StaticData.catPushTime[i], 0);
        }
        int last = StaticData.catPushId.Length - 1;
        StaticData.catPushId[last] = Schedule(StaticData.catPushId[last], Localizator.GetTextValue("fin_tutorial"), now + StaticData.notifyRepeatTime, StaticData.notifyRepeatTime);
        StaticData.SaveData();
    }

    /// <summary>
    /// Replaces the notification of oldId by a new one and returns its id.
    /// </summary>
    private int Schedule(int oldId, string text, long time, long repeat)
    {
        LocalNotifications.Cancel(oldId);
        int id = ++StaticData.notifyCount;
        LocalNotifications.Schedule(id, Application.productName, text, time, repeat);
        return id;
    }
}
