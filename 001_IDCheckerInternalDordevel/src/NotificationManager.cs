using UnityEngine;

/// <summary>
/// Cat notifications for a player who comes back. At each start every cat slot (slot i is
/// Rarity i: COMMON, RARE, EPIC) is scheduled on the phone after its catPushTimeValues, and a
/// reminder after notifyRepeatTime, whose id is kept in the last catPushId slot. A slot whose time
/// passed while the game was closed gives a cat of its rarity (the highest such slot), which the
/// map spawns.
/// </summary>
public class NotificationManager
{
    private static NotificationManager _instance;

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
            }
            StaticData.catPushTime[i] = now + slot.Value;
            StaticData.catPushId[i] = Schedule(StaticData.catPushId[i], Localizator.GetRarityText(slot.Key), StaticData.catPushTime[i]);
        }
        int last = StaticData.catPushId.Length - 1;
        StaticData.catPushId[last] = Schedule(StaticData.catPushId[last], Localizator.GetTextValue("fin_tutorial"), now + StaticData.notifyRepeatTime);
        StaticData.SaveData();
    }

    /// <summary>
    /// Replaces the notification of oldId by a new one and returns its id.
    /// </summary>
    private int Schedule(int oldId, string text, long time)
    {
        LocalNotifications.Cancel(oldId);
        int id = ++StaticData.notifyCount;
        LocalNotifications.Schedule(id, Application.productName, text, time);
        return id;
    }
}
