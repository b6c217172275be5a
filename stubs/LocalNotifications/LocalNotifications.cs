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
        public long RepeatSeconds;
    }

    public static readonly List<Notification> Scheduled = new List<Notification>();

    /// <summary>
    /// A notification with the same id is replaced; one with repeatSeconds above 0 comes again after
    /// each such span.
    /// </summary>
    public static void Schedule(int id, string title, string text, long fireUnixTime, long repeatSeconds)
    {
        Cancel(id);
        Scheduled.Add(new Notification { Id = id, Title = title, Text = text, FireUnixTime = fireUnixTime, RepeatSeconds = repeatSeconds });
        Debug.Log("LocalNotifications: " + id + " \"" + text + "\" at " + fireUnixTime + (repeatSeconds > 0 ? ", every " + repeatSeconds + " s" : ""));
    }

    public static void Cancel(int id)
    {
        Scheduled.RemoveAll(n => n.Id == id);
    }
}
