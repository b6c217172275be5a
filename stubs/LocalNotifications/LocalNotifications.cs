// Stands in for the phone's local notifications (a device): only records what is scheduled and cancelled.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotifications
{
    public class Notification
    {
        public int Id;
        public string Title;
        public string Text;
        public long FireUnixTime;
    }

    public static readonly List<Notification> Scheduled = new List<Notification>();

    /// <summary>
    /// A notification with the same id is replaced.
    /// </summary>
    public static void Schedule(int id, string title, string text, long fireUnixTime)
    {
        Cancel(id);
        Scheduled.Add(new Notification { Id = id, Title = title, Text = text, FireUnixTime = fireUnixTime });
        Debug.Log("LocalNotifications: " + id + " \"" + title + "\" at " + fireUnixTime);
    }

    public static void Cancel(int id)
    {
        Scheduled.RemoveAll(n => n.Id == id);
    }
}
