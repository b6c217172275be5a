using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Ticks every registered timer once per _define.timeStep seconds of game time and stops it when
/// it has expired. One instance, kept across scenes.
/// </summary>
public class BaseTimerManager : MonoBehaviour
{
    private static BaseTimerManager _instance;

    private List<BaseTimer> timers = new List<BaseTimer>();

    public static BaseTimerManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameObject("BaseTimerManager").AddComponent<BaseTimerManager>();
            DontDestroyOnLoad(_instance.gameObject);
        }
        return _instance;
    }

    public void RegisterTimer(BaseTimer timer)
    {
        if (!timers.Contains(timer))
            timers.Add(timer);
    }

    public void UnRegisterTimer(BaseTimer timer)
    {
        timers.Remove(timer);
    }

    public void RemoveAllTimers()
    {
        timers.Clear();
    }

    public void Run()
    {
        StopAllCoroutines();
        StartCoroutine(Tick());
    }

    /// <summary>
    /// Each timer's Pause saves its state and unregisters it.
    /// </summary>
    public void Pause()
    {
        foreach (BaseTimer timer in timers.ToArray())
            timer.Pause();
    }

    IEnumerator Tick()
    {
        while (true)
        {
            yield return new WaitForSeconds(_define.timeStep);
            // A copy, because Stop unregisters the timer.
            foreach (BaseTimer timer in timers.ToArray())
            {
                timer.UpdateInfo();
                if (timer.IsExpired())
                    timer.Stop();
            }
        }
    }
}
