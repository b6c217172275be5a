// Stands in for the analytics service: logs each event with its parameters.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Analytics
{
    public static void LogEvent(string name, Dictionary<string, object> parameters = null)
    {
        Debug.Log("Analytics: " + name + (parameters == null ? "" : " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}"));
    }
}
