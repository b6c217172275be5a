/*
 * A countdown shown in a Text. Run restarts it from _define.timeForAdBalls and lowers it by one
 * per _define.timeStep wait. When it runs out it fires TimeOut, then hides itself; Stop cancels
 * without firing TimeOut.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextTimer : MonoBehaviour
{

    [SerializeField]
    private Text timerText;
    private int time;
    private int currTime;
    private bool isWorking;
    private WaitForSeconds mWaitForSeconds;

    public System.Action TimeOut;

    public void Run()
    {
		isWorking = true;
		gameObject.SetActive(true);
        currTime = _define.timeForAdBalls;
        mWaitForSeconds = new WaitForSeconds(_define.timeStep);
        // The object is activated first because coroutines cannot start on an inactive object;
        // stopping first drops any earlier countdown.
        StopAllCoroutines();
        StartCoroutine(Process());
    }

	public void Stop()
	{
		isWorking = false;
		StopAllCoroutines();
		gameObject.SetActive(false);
	}
	
	public bool IsWork()
	{
		return isWorking;
	}

    private void OutOfTime()
    {
		isWorking = false;
		if(TimeOut != null)
			TimeOut();
		
		gameObject.SetActive(false);
    }

    IEnumerator Process()
    {
		while(true)
        {
			// The last value shown is 1: e.g. a start of 5 shows 4, 3, 2, 1, then times out on the
			// next step without showing 0.
			if(currTime <= 1){
				OutOfTime();
				break;
			}
			timerText.text = (--currTime).ToString();
			yield return mWaitForSeconds;
		}
    }
}
