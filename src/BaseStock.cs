/*
 * Base for time-limited offers: it holds an ID, an availability flag and begin/end times, and its
 * virtual hooks do nothing here.
 */
using UnityEngine;

public class BaseStock {

    public int ID;
    public bool available = false;

    protected long beginTime;
    protected long endTime;

    public BaseStock()
    {

    }

    public virtual bool CheckExpiration()
    {
        return false;
    }

    public virtual void BeginStock()
    {


    }

    public virtual void EndStock()
    {

    }
}
