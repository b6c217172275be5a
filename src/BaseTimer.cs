/*
 * Base component for countdown timers. Create stores the total duration and the completion
 * callback. Subclasses override Run, Stop, Pause, UpdateInfo and the expiry checks, which here are
 * empty or return fixed values.
 */
using UnityEngine;
using System;

public class BaseTimer : MonoBehaviour
{
    protected Action OnCompleted;

    protected long totalTime;
    protected long currTick;

    protected long lastTimeChecked;


    public virtual void Create(long needTime, Action runCallBack = null, Action completeCallback = null)
    {
        totalTime = needTime;

        this.OnCompleted = completeCallback;
    }

    public virtual bool WasRunning()
    {
        return true;
    }
    public virtual void Run()
    {
        
    }

    public virtual void Stop()
    {
        
    }

    public virtual void Pause()
    {
        
    }

    public virtual bool IsExpired()
    {
        return true;
    }

    public virtual void UpdateInfo()
    {
        
    }
    public virtual bool IsExpiredWhenOffline()
    {
        return true;
    }

    /// <summary>
    /// Returns elapsed ticks, not remaining time.
    /// </summary>
    public virtual long GetTime()
    {
        return currTick;
    }
}
