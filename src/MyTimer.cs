using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named stopwatches on game time.
/// </summary>
public static class MyTimer
{
    private static readonly Dictionary<string, float> sBeginTimes = new Dictionary<string, float>();

    public static void StartCustomeTimer(string name)
    {
        sBeginTimes[name] = Time.time;
    }

    public static void StopCustomeTimer(string name)
    {
        sBeginTimes.Remove(name);
    }

    /// <summary>
    /// Whole seconds since the start; valid until the stopwatch is stopped.
    /// </summary>
    public static int GetCustomeTimeInSeconds(string name)
    {
        return (int)(Time.time - sBeginTimes[name]);
    }
}
