/*
 * Stores the achievement and daily-quest lists as BinaryFormatter files under
 * Application.persistentDataPath. LoadAchivs overlays the saved achievements onto
 * StaticData.AchieveStore by id, so defaults fill in anything not on disk. LoadDailyQuests returns
 * an empty list when nothing is saved. Load failures are logged and a fallback is returned.
 * RemoveProgress deletes both files.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;


public class Serializator
{
    static string achievPath = Application.persistentDataPath + "/achievs.wzd";
    static string dailyQuestPath = Application.persistentDataPath + "/daily_quests.wzd";

	static public List<Achieve> LoadAchivs()
	{
        List<Achieve> achives = new List<Achieve>();
        List<Achieve> _tmpList = new List<Achieve>();
        try
        {
            if(File.Exists(achievPath))
            {
                achives = StaticData.AchieveStore;
                BinaryFormatter bf = new BinaryFormatter();


                using FileStream file = File.Open(achievPath, FileMode.Open);

                _tmpList = (List<Achieve>)bf.Deserialize(file);
                file.Close();
                for (int i = 0; i < _tmpList.Count; i++)
                {
                    // A saved entry replaces a store entry only when its id exists in the store.
                    // Saved ids the store lacks are dropped, and each replaced entry moves to the
                    // end of the list.
                    if (achives.Where(x => x.id == _tmpList[i].id).Count() != 0)
                    {
                        Achieve _ach = achives.Where(x => x.id == _tmpList[i].id).First();
                        achives.Remove(_ach);
                        // Takes the first saved entry with that id, so when the file holds
                        // duplicate ids, the first one wins.
                        achives.Add(_tmpList.Where(x => x.id == _ach.id).First());
                    }
                }
            }
            else
            {
                achives = StaticData.AchieveStore;
            }
            return achives;
        }
        catch(Exception e)
        {
            // Any open, deserialize or cast failure is only logged, and the store is returned
            // instead.
            Debug.Log(e.StackTrace);
            return StaticData.AchieveStore;
        }
	}

	static public void SaveAchivs(List<Achieve> data)
    {
        try
        {
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Create(achievPath);

            // File.Create overwrites any existing file, and errors are only logged.
            bf.Serialize(file, data);
            file.Close();
        }
        catch(Exception e)
        {
            Debug.Log(e.StackTrace);
        }


    }

	static public List<DailyQuest> LoadDailyQuests()
    {
        List<DailyQuest> quests = new List<DailyQuest>();
        try
        {
            if(File.Exists(dailyQuestPath))
            {
                BinaryFormatter bf = new BinaryFormatter();


                using FileStream file = File.Open(dailyQuestPath, FileMode.Open);

                // If the cast fails, the assignment never happens and the empty list is returned.
                quests = (List<DailyQuest>)bf.Deserialize(file);
                file.Close();

            }


            return quests;

        }
        catch(Exception e)
        {
            Debug.Log(e.StackTrace);
        }

        return quests;
    }

	static public void SaveDailyQuests(List<DailyQuest> data)
    {
        // This method has no try/catch, so I/O and serialization exceptions reach the caller.
        BinaryFormatter bf = new BinaryFormatter();
        using FileStream file = File.Create(dailyQuestPath);

        bf.Serialize(file, data);
        file.Close();
    }

    /// <summary>
    /// Missing files are skipped, so calling this twice does no harm.
    /// </summary>
    static public void RemoveProgress()
    {
        if(File.Exists(achievPath))
        {
            File.Delete(achievPath);
        }

        if(File.Exists(dailyQuestPath))
        {
            File.Delete(dailyQuestPath);
        }
    }

}
