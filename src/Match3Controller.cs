/*
 * Owns the match-3 cooldown as a single instance. Init creates the timer with a fixed cooldown and
 * keeps the counter button. Resume, called from the map view, decides whether the timer keeps
 * running, stops because it expired offline, or starts because a flag asked for it. It then turns
 * the button on whenever battles remain. Refills from the timer ending or a watched video set the
 * count to five and save.
 */
using UnityEngine;


public class Match3Controller : MonoBehaviour
{

    private static Match3Controller _instance;
    private BaseTimer match3timer;
    private CounterButton match3Button;

    private void Awake()
    {

        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    public static Match3Controller GetInstance()
    {
        return _instance;
    }

    public void Init(BaseTimer timer, CounterButton timerButton)
    {
        this.match3timer = timer;
        this.match3Button = timerButton;
        match3timer.Create(_define.match3CoolDownTime);
    }

    private void Stop()
    {
    }

    public void Resume()
    {
        // A timer that was running either expired while the app was closed, so it stops and the
        // button returns, or keeps running. Otherwise the isMatch3TimerNeedActivate flag starts it
        // once and is cleared. Failing both, the button is simply turned on.
        if (match3timer != null && match3timer.WasRunning())
        {
            if (match3timer.IsExpiredWhenOffline())
            {
                Debug.Log("Stop in RESUME");
                match3timer.Stop();
                match3Button.TurnOn();
                match3Button.UpdateCounter(StaticData.gameInfo.match3BattlesCount.ToString());
            }
            else
                match3timer.Run();
        }
        else if (StaticData.isMatch3TimerNeedActivate)
        {
            match3timer.Run();
            StaticData.isMatch3TimerNeedActivate = false;
        }
        else
        {
            match3Button.TurnOn();
            match3Button.UpdateCounter(StaticData.gameInfo.match3BattlesCount.ToString());
        }

        // Whatever branch ran, any remaining battles turn the button on, so a running timer does
        // not keep it disabled while the count is above zero.
        if (NonEmpty())
        {
            match3Button.TurnOn();
            match3Button.UpdateCounter(StaticData.gameInfo.match3BattlesCount.ToString());
        }
    }

    public bool NonEmpty()
    {
        return StaticData.gameInfo.match3BattlesCount > 0;
    }

    public void EndMatch3Timer()
    {
        // The count is set to 5 rather than increased, so leftover battles do not stack with the
        // refill.
        StaticData.gameInfo.match3BattlesCount = 5;
        StaticData.SaveData();
        match3Button.TurnOn();
        match3Button.UpdateCounter(StaticData.gameInfo.match3BattlesCount.ToString());
    }

    public void AddMatch3ForVideoWatching()
    {
        StaticData.gameInfo.match3BattlesCount = 5;
        StaticData.SaveData();
        Analytics.LogEvent(_define.match3AddByWatching, null);
        match3Button.UpdateCounter(StaticData.gameInfo.match3BattlesCount.ToString());
        // The map view's Resume runs Resume on all three controllers, which updates the match-3
        // button after the refill.
        Map.MapViewController.GetInstance().Resume();
    }
}
