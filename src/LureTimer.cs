/*
 * Lure countdown that survives pauses and restarts by keeping elapsed ticks and a timestamp in
 * StaticData.gameInfo.lureTimerInfo. Run resumes from these values, adds the time that passed
 * while paused, and registers with BaseTimerManager. Each UpdateInfo call adds one tick and shows
 * the remaining time as m:ss. Pause saves progress and unregisters. Stop clears the saved state,
 * ends the lure, fires the completion callback and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class LureTimer : BaseTimer
{
	[SerializeField] private Text timerText;

    long currMin;
    long currSec;


    public override void Run()
    {

        // A zero or negative timestamp means a fresh start, and Stop writes zero here.
        if (StaticData.gameInfo.lureTimerInfo.lastTimeChecked <= 0)
        {
            currTick = 0;
        }
        else
        {
            // Time away counts as running time. For example, paused at tick 100 and resumed 30
            // units later gives currTick 130.
            currTick = StaticData.gameInfo.lureTimerInfo.currTimerTick + (ConnectionManager.GetTime() - StaticData.gameInfo.lureTimerInfo.lastTimeChecked);
        }

        BaseTimerManager.GetInstance().RegisterTimer(this);
    }

    public override void Stop()
    {
        Debug.Log("UNREGISTER TIMER!!!!!!!!!!!!!!!!");

        currTick = 0;
        lastTimeChecked = 0;

        StaticData.gameInfo.lureTimerInfo.currTimerTick = 0;
        StaticData.gameInfo.lureTimerInfo.lastTimeChecked = 0;

        Decoy.GetInstance().EndLure();

        if (OnCompleted != null)
            OnCompleted();

        BaseTimerManager.GetInstance().UnRegisterTimer(this);

        StaticData.SaveData();
    }

    public override void Pause()
    {
        Debug.Log("UNREGISTER TIMER!!!!!!!!!!!!!!!!");

        StaticData.gameInfo.lureTimerInfo.currTimerTick = currTick;
        // This timestamp lets Run and IsExpiredWhenOffline add the time spent away.
        StaticData.gameInfo.lureTimerInfo.lastTimeChecked = ConnectionManager.GetTime();

        Decoy.GetInstance().PauseLure();

        BaseTimerManager.GetInstance().UnRegisterTimer(this);

        StaticData.SaveData();
    }

    public override bool IsExpired()
    {
        return currTick >= totalTime;
    }

    public override bool WasRunning()
    {
        // True only while Pause has left a positive timestamp.
        return StaticData.gameInfo.lureTimerInfo.lastTimeChecked > 0;
    }

    public override void UpdateInfo()
    {
        // Counts up. With totalTime 300 and currTick 125, the remaining 175 shows as 2:55, and
        // seconds below 10 get a leading zero.
        currTick++;

        currMin = (totalTime - currTick) / 60;
        currSec = (totalTime - currTick) % 60;

        if (timerText != null)
        {
            timerText.gameObject.SetActive(true);
            timerText.text = currMin.ToString() + ":" + (currSec < 10 ? "0" + currSec.ToString() : currSec.ToString());
        }
    }

    public override bool IsExpiredWhenOffline()
    {
        // Uses the same sum as Run but leaves currTick unchanged, so expiry can be checked before
        // resuming.
        long totalRunningTickCount = StaticData.gameInfo.lureTimerInfo.currTimerTick + (ConnectionManager.GetTime() - StaticData.gameInfo.lureTimerInfo.lastTimeChecked);
        if(totalRunningTickCount >= totalTime )
        {
            return true;
        }

        return false;
    }

}
