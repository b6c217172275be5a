/*
 * Keeps the player's daily quests: it unlocks the feature, hands out new quests after a cooldown,
 * drops expired ones and turns player actions into completions. One instance is reached through
 * GetInstance. Start loads the saved list and then polls TryOpenDailyQuests and CheckDailyQuests
 * every 60 seconds. Each change to the list is saved through Serializator.
 * StaticData.lastDailyQuestTime stays zero until the feature opens and then marks the start of the
 * cooldown.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DailyQuestManager : MonoBehaviour
{
    private static DailyQuestManager _instance;

    public int maxDailyQuestCount;
    private List<DailyQuest> dailyQuest;
    public bool isOpened;

    private void Awake()
    {
        // A second manager destroys its own game object, so only the first one created is kept.
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Loads the saved quests on the map's start, then checks every minute for the unlock and
    /// the cooldown.
    /// </summary>
    private void Start()
    {
        LoadQuests();
        InvokeRepeating("TryOpenDailyQuests", 0f, 60f);
        InvokeRepeating("CheckDailyQuests", 0f, 60f);
    }

    public static DailyQuestManager GetInstance()
    {
        return _instance;
    }

    public void LoadQuests()
    {
        // A nonzero last quest time means the feature was opened before, so it stays open after a
        // reload.
        isOpened = StaticData.lastDailyQuestTime != 0;
        dailyQuest = Serializator.LoadDailyQuests();
    }

    public void TryOpenDailyQuests()
    {
        // Opens only while the last quest time is zero, and this block then sets that time; it
        // also needs level 3 or higher and no tutorial running.
        if (Player.Instance.GetInfo().level >= 3 && StaticData.lastDailyQuestTime == 0 && !StaticData.tutorial)
        {
            isOpened = true;
            StaticData.lastDailyQuestTime = ConnectionManager.GetTime();
            dailyQuest = new List<DailyQuest>();
            CreateNewDailyQuest();
        }
    }

    public void CheckDailyQuests()
    {
        if (isOpened)
        {
            CheckExpiryDate();

            long currTime = ConnectionManager.GetTime();
            // At most one new quest per call, even if several cooldowns have passed, and none while
            // maxDailyQuestCount quests are held.
            if (currTime - StaticData.lastDailyQuestTime >= _define.dailyQuestCdTime && dailyQuest.Count < maxDailyQuestCount) //можно создавать новый квест
            {
                CreateNewDailyQuest();
            }
        }
    }

    public void CheckExpiryDate()
    {
        // Without an internet connection, no quest is expired on this pass.
        if (ConnectionManager.CheckInternetConnection())
        {
            long currTime = ConnectionManager.GetTime();
            for (int i = 0; i < dailyQuest.Count; i++)
            {
                if (currTime - dailyQuest[i].beginTime >= _define.dailyQuestLifeTime)
                {
                    dailyQuest[i].isExpired = true;
                }
            }
            dailyQuest.RemoveAll(x => x.isExpired);
        }
    }

    public void ReceiveMsg(PlayerAction act)
    {
        if (isOpened)
        {
            bool result = false;
            // Every quest is checked even after a match, so one action can advance several quests
            // before completions are handled once.
            for (int i = 0; i < dailyQuest.Count; i++)
            {
                if (dailyQuest[i].Check(act))
                {
                    result = true;
                }
            }
            if (result)
            {
                CompleteQuests();
            }
        }
    }

    public void ReceiveMsgWithParam(PlayerAction act, int count)
    {
        if (isOpened)
        {
            bool result = false;
            for (int i = 0; i < dailyQuest.Count; i++)
            {
                if (dailyQuest[i].CheckWithParam(act, count))
                {
                    result = true;
                }
            }
            if (result)
            {
                CompleteQuests();
            }
        }
    }

    /// <summary>
    /// Shows the complete window for each completed quest before they are removed, then saves the
    /// quests that remain.
    /// </summary>
    private void CompleteQuests()
    {
        for (int i = 0; i < dailyQuest.Count; i++)
        {
            if (dailyQuest[i].isComplete)
            {
                UIController.GetInstance().ShowQuestCompleteWindow(dailyQuest[i]);
            }
        }
        dailyQuest.RemoveAll(x => x.isComplete);
        Serializator.SaveDailyQuests(dailyQuest);
    }

    private DailyQuest CreateNewDailyQuest()
    {
        int storeIndex = UnityEngine.Random.Range(0, StaticData.QuestStore.Count);
        // Rerolls only against the first quest's id, to another quest of the store.
        if (dailyQuest.Count != 0 && StaticData.QuestStore[storeIndex].id == dailyQuest[0].id)
        {
            // Adds an offset from 1 to Count - 1 and wraps around, so the index always changes;
            // with 5 quests in the store, index 2 plus offset 3 gives 0.
            storeIndex = (storeIndex + UnityEngine.Random.Range(1, StaticData.QuestStore.Count)) % StaticData.QuestStore.Count;
        }
        DailyQuest quest = new SimpleDailyQuest(StaticData.QuestStore[storeIndex]);
        Analytics.LogEvent(_define.dailyQuestTaken, new System.Collections.Generic.Dictionary<string, object>() { { _define.dailyQuestId, quest.id}});

        // Uses the scene's UIController when a CameraSceneController exists; otherwise the menu
        // shows the new quest.
        if (CameraSceneController.GetInstance() != null)
        {
            UIController.GetInstance().ShowNewQuestWindow(quest);
        }
        else
        {
            Menu.MenuViewController.GetInstance().ShowNewDailyQuestWindow(quest);
        }

        dailyQuest.Add(quest);

        // The cooldown restarts from the new quest's begin time.
        StaticData.lastDailyQuestTime = quest.beginTime;

        Serializator.SaveDailyQuests(dailyQuest);
        return quest;
    }

    public List<DailyQuest> GetQuests()
    {
        // Returns the list itself, not a copy, so holders see changes to it until LoadQuests or
        // TryOpenDailyQuests assigns a new list.
        return dailyQuest;
    }

    public void SaveQuests()
    {
        Serializator.SaveDailyQuests(dailyQuest);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (isOpened)
        {
            if (dailyQuest != null)
            {
                Serializator.SaveDailyQuests(dailyQuest);
            }
        }
    }
}
