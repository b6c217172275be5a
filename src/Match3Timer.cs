/*
 * Match-3 countdown that keeps elapsed ticks and a timestamp in
 * StaticData.gameInfo.match3TimerInfo, so Run can resume and add the time passed while paused. It
 * shows a background and timer text, and hides both whenever Match3Controller reports NonEmpty.
 * UpdateInfo adds a tick and stores the remaining minutes and seconds, which GetCurrMin and
 * GetCurrSec return. Pause saves progress and unregisters. Stop clears the saved state, ends the
 * match-3 timer on the controller, fires the completion callback and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class Match3Timer : BaseTimer
{
	[SerializeField] private Text timerText;
	[SerializeField] private GameObject timerBckg;

    long currMin;
    long currSec;

    public override void Run()
    {
        // A zero or negative timestamp means nothing was paused, so counting starts from zero.
        if (StaticData.gameInfo.match3TimerInfo.lastTimeChecked <= 0)
        {
            currTick = 0;
        }
        else
        {
            // For example, 40 saved ticks plus 15 units away gives currTick 55.
            currTick = StaticData.gameInfo.match3TimerInfo.currTimerTick + (ConnectionManager.GetTime() - StaticData.gameInfo.match3TimerInfo.lastTimeChecked);
        }

        BaseTimerManager.GetInstance().RegisterTimer(this);

        if (timerBckg != null)
        {
            timerBckg.SetActive(true);
        }

        if (timerText != null)
            timerText.gameObject.SetActive(true);

        // Both elements are first shown and then hidden again when NonEmpty is true, so their
        // visibility ends up the inverse of NonEmpty.
        if(Match3Controller.GetInstance().NonEmpty())
        {
            if (timerBckg != null)
                timerBckg.SetActive(false);
            if (timerText != null)
                timerText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Both getters hold the values from the last UpdateInfo call, or 0 if it has not run yet.
    /// </summary>
    public long GetCurrMin()
    {
        return currMin;
    }
    public long GetCurrSec()
    {
        return currSec;
    }

    public override void Stop()
    {
        Debug.Log("UNREGISTER TIMER!!!!!!!!!!!!!!!!");

        BaseTimerManager.GetInstance().UnRegisterTimer(this);

        currTick = 0;
        lastTimeChecked = 0;

        // The saved values are zeroed so that WasRunning returns false and the next Run starts
        // fresh.
        StaticData.gameInfo.match3TimerInfo.currTimerTick = 0;
        StaticData.gameInfo.match3TimerInfo.lastTimeChecked = 0;

        Match3Controller.GetInstance().EndMatch3Timer();

        if (timerBckg != null)
        {
            timerBckg.SetActive(false);
        }

        if (OnCompleted != null)
            OnCompleted();

        StaticData.SaveData();
    }

    public override void Pause()
    {
        // Progress and timestamp are stored before unregistering so that Run or
        // IsExpiredWhenOffline can continue from them.
        StaticData.gameInfo.match3TimerInfo.currTimerTick = currTick;
        StaticData.gameInfo.match3TimerInfo.lastTimeChecked = ConnectionManager.GetTime();

        Debug.Log("UNREGISTER TIMER!!!!!!!!!!!!!!!!");
        BaseTimerManager.GetInstance().UnRegisterTimer(this);

        if (timerBckg != null)
        {
            timerBckg.SetActive(false);
        }

        StaticData.SaveData();
    }

    public override bool IsExpired()
    {
        if(currTick >= totalTime)
            return true;

        return false;
    }
    public override bool WasRunning()
    {
        return StaticData.gameInfo.match3TimerInfo.lastTimeChecked > 0;
    }

    public override void UpdateInfo()
    {
        currTick++;

        // With totalTime 90 and currTick 81, the remaining 9 gives currMin 0 and currSec 9,
        // displayed as 0:09.
        currMin = (totalTime - currTick) / 60;
        currSec = (totalTime - currTick) % 60;

        if (timerText != null)
        {
            // Visibility is checked again on every tick, so the text hides while NonEmpty is true.
            timerText.gameObject.SetActive(!Match3Controller.GetInstance().NonEmpty());
            timerText.text = currMin.ToString() + ":" + (currSec < 10 ? "0" + currSec.ToString() : currSec.ToString());
        }

    }

    public override bool IsExpiredWhenOffline()
    {
        // Leaves currTick unchanged. For example, 50 saved ticks plus 20 units away with totalTime
        // 60 gives 70, which counts as expired.
        long totalRunningTickCount = StaticData.gameInfo.match3TimerInfo.currTimerTick + (ConnectionManager.GetTime() - StaticData.gameInfo.match3TimerInfo.lastTimeChecked);
        if (totalRunningTickCount >= totalTime)
        {
            return true;
        }

        return false;
    }
}
