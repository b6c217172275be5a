/*
 * A PvP countdown in one-second ticks whose progress survives pauses and offline time through
 * StaticData.gameInfo.pvpTimerInfo. Pause saves the tick count and the current ConnectionManager
 * time. Run adds the time elapsed since then to the saved ticks and registers with
 * BaseTimerManager. Stop unregisters, clears the saved state, ends the PvP timer in PvPController,
 * fires OnCompleted and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvPTimer : BaseTimer
{
	[SerializeField] Text timerText;
	[SerializeField] GameObject timerBckg;
	
	long currMin;
	long currSec;
	
	public override void Run ()
	{
		// A lastTimeChecked of 0 or less means no saved run, so counting starts fresh; e.g. 30
		// saved ticks paused at time 1000 and resumed at 1100 give 130.
		if(StaticData.gameInfo.pvpTimerInfo.lastTimeChecked <= 0)
			currTick = 0;
		else
			currTick = StaticData.gameInfo.pvpTimerInfo.currTimerTick + ConnectionManager.GetTime() - StaticData.gameInfo.pvpTimerInfo.lastTimeChecked;
		
		BaseTimerManager.GetInstance().RegisterTimer(this);
		if(timerBckg!=null)
			timerBckg.SetActive(true);
		if(timerText!=null)
			timerText.gameObject.SetActive(true);
		// The timer display is hidden while PvPController reports NonEmpty.
		if (PvPController.GetInstance().NonEmpty())
		{
			if(timerBckg!=null)
				timerBckg.SetActive(false);
			if(timerText!=null)
				timerText.gameObject.SetActive(false);
		}
	}
	
	public long GetCurrMin()
	{
		return currMin;
	}
	
	public long GetCurrSec()
	{
		return currSec;
	}
	
	public override void Stop ()
	{
		Debug.Log("UNREGISTER TIMER!!!!!!!!!!!!!!!!");
		BaseTimerManager.GetInstance().UnRegisterTimer(this);
		currTick = 0;
		// Zeroing the saved lastTimeChecked makes WasRunning false afterwards.
		lastTimeChecked = 0;
		StaticData.gameInfo.pvpTimerInfo.currTimerTick = 0;
		StaticData.gameInfo.pvpTimerInfo.lastTimeChecked = 0;
		PvPController.GetInstance().EndPvpTimer();
		if(timerBckg!=null)
			timerBckg.SetActive(false);
		if(OnCompleted != null)
			OnCompleted();
		StaticData.SaveData();
	}
	
	public override void Pause ()
	{
		StaticData.gameInfo.pvpTimerInfo.currTimerTick = currTick;
		StaticData.gameInfo.pvpTimerInfo.lastTimeChecked = ConnectionManager.GetTime();
		Debug.Log("UNREGISTER TIMER!!!!!!!!!!!!!!!!");
		BaseTimerManager.GetInstance().UnRegisterTimer(this);
		
		if(timerBckg!=null)
			timerBckg.SetActive(false);
		
		StaticData.SaveData();
	}
	
	public override bool IsExpired ()
	{
		return currTick >= totalTime;
	}
	
	public override bool WasRunning ()
	{
		return StaticData.gameInfo.pvpTimerInfo.lastTimeChecked > 0;
	}
	
	public override void UpdateInfo ()
	{
		currTick++;
		// Remaining time is totalTime minus ticks; e.g. 300 total and 125 ticks give 2:55, with
		// seconds padded to two digits.
		currMin = (totalTime-currTick)/60;
		currSec = (totalTime-currTick)%60;
		if(timerText!=null)
		{
			timerText.gameObject.SetActive(!PvPController.GetInstance().NonEmpty());
			timerText.text = currMin.ToString() + ":" + (currSec<10 ? "0"+currSec.ToString() : currSec.ToString());
		}
	}
	
	public override bool IsExpiredWhenOffline()
	{
		// The same elapsed sum as in Run, used to tell whether the timer ran out while the game
		// was not running.
		long totalRunningTickCount = StaticData.gameInfo.pvpTimerInfo.currTimerTick +
			(ConnectionManager.GetTime() - StaticData.gameInfo.pvpTimerInfo.lastTimeChecked);
		return totalRunningTickCount >= this.totalTime;
	}
}
