/*
 * Singleton that manages the PvP battle counter and its cooldown timer and keeps the PvP button in
 * step with them. Init must run before Resume, because it stores the timer and button that Resume
 * uses and creates the cooldown timer. Resume picks one of three paths: handle a timer that was
 * running, start a timer that is pending, or switch the button on. EndPvpTimer and
 * AddPvPForVideoWatching both refill the count to 5, save it and refresh the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvPController : MonoBehaviour
{
    private static PvPController _instance;
    private BaseTimer pvpTimer;
    private CounterButton pvpButton;

    private void Awake()
    {
        // The first instance wins; any later one destroys its whole GameObject, so GetInstance
        // always returns the first.
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

	public static PvPController GetInstance()
	{
		return _instance;
	}

    public void Init(BaseTimer timer, CounterButton timerButton)
    {
        this.pvpTimer = timer;
        pvpButton = timerButton;
        pvpTimer.Create(_define.pvpCoolDownTime, null, null);
    }

    private void Stop()
    {

    }

    public void Resume()
    {
        if (pvpTimer != null && pvpTimer.WasRunning())
        {
            // If the cooldown ran out while the app was closed, the timer is stopped and the
            // button is switched on with the saved count; otherwise the timer keeps running.
            if (pvpTimer.IsExpiredWhenOffline())
            {
				Debug.Log("Stop in RESUME");
                pvpTimer.Stop();
                pvpButton.TurnOn();
                pvpButton.UpdateCounter(StaticData.gameInfo.pvpBattlesCount.ToString());
            }
            else
            {
                pvpTimer.Run();
            }
        }
        else if (StaticData.isPvPTimerNeedActivate)
        {
            pvpTimer.Run();
            StaticData.isPvPTimerNeedActivate = false;
        }
        else
        {
            pvpButton.TurnOn();
            pvpButton.UpdateCounter(StaticData.gameInfo.pvpBattlesCount.ToString());
        }

        // Whatever branch ran, any remaining battles switch the button on; for example, a count of
        // 3 while the timer runs still shows an active button reading 3.
        if (NonEmpty())
        {
            pvpButton.TurnOn();
            pvpButton.UpdateCounter(StaticData.gameInfo.pvpBattlesCount.ToString());
        }
    }

    public bool NonEmpty()
    {
        return StaticData.gameInfo.pvpBattlesCount > 0;
    }

    public void EndPvpTimer()
    {
        // Saving right away keeps the refilled count if the app is closed before the next save.
        StaticData.gameInfo.pvpBattlesCount = 5;
        StaticData.SaveData();
        pvpButton.TurnOn();
        pvpButton.UpdateCounter(StaticData.gameInfo.pvpBattlesCount.ToString());
    }

    public void AddPvPForVideoWatching()
    {
        StaticData.gameInfo.pvpBattlesCount = 5;
        StaticData.SaveData();
        Analytics.LogEvent(_define.pvpAddByWatching, null);
        pvpButton.UpdateCounter(StaticData.gameInfo.pvpBattlesCount.ToString());
        // The map view is resumed after the refill so it can pick up the new count.
        Map.MapViewController.GetInstance().Resume();
    }
}
