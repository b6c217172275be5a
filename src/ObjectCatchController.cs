/*
 * Runs the object to be caught in a round: it picks the AR or simple object, counts down the catch
 * time, and resolves detector hits into a catch or a laugh. It reports catches and escapes only
 * while GameController.CheckState is true. mCurrTimerTick holds the last countdown value so a
 * paused or restarted round continues where it stopped. StopAllCoroutines ends the countdown as
 * well as any pending catch animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Game;
using UnityEngine;
using Random = UnityEngine.Random;

public class ObjectCatchController : MonoBehaviour
{
    [SerializeField]
    [Header("AR components")] private AnimatedCat       catchObject;
    [SerializeField]                private AnimatedCircle catchCircle;
    [SerializeField]                private Detector       ARCatDetector;

    [SerializeField]
    [Header("Simple components")] private AnimatedCat   simpleCatchObject;
    [SerializeField]                private Detector    catDetector;
    [SerializeField]                private Detector    groundDetector;
    
    [SerializeField]
    [Header("Particle prefabs")] private GameObject ballVanishEffectPrefab;
    [SerializeField]             private GameObject catCatchedEffectPrefab;
    [SerializeField]             private Movable movableCamera;

    private static ObjectCatchController _instance;

    public Action OnObjectCatched;
    public Action OnObjectEscaped;

    private AnimatedCat currCatchObject;

    private WaitForSeconds mWait;
    private float _rad;
    public Vector2 spawnPostion;
    public Vector2 tutorialPosition;
    public Vector3 offset;
    private float mCurrTimerTick;

    private Vector3 ballPos;
    private Vector3 catPos;

    #region unity methods

    void Awake ()
    {
        if (_instance == null)
			_instance = this;
        else
            Destroy(this.gameObject);

        // A single WaitForSeconds of timeStep is cached and reused for every countdown tick.
        mWait = new WaitForSeconds(_define.timeStep);
    }

	void Start ()
	{
		catDetector.OnCatched += CatchObject;
		ARCatDetector.OnCatched += CatchObject;

		catchObject.OnCatched += NotifyGameThatObjectCatched;
        simpleCatchObject.OnCatched += NotifyGameThatObjectCatched;

        catchObject.OnEscaped += NotifyGameThatObjectEscaped;
		simpleCatchObject.OnEscaped += NotifyGameThatObjectEscaped;

        ThrowController.GetInstance().OnThrowed += CheckForGoldenBall;
    }

    void Update ()
	{
    }
    #endregion

    #region Singleton

    public static ObjectCatchController GetInstance()
    {
        return _instance;
    }

    #endregion

    /// <summary>
    /// Existing coroutines are stopped first so two countdowns never run at once. The countdown
    /// resumes from mCurrTimerTick when it is nonzero, and otherwise starts from the current cat's
    /// catchTime.
    /// </summary>
    public void Run()
    {
        if(!StaticData.AR_Enabled)
            movableCamera.SetDefault();

        SetCatchObject(StaticData.AR_Enabled);
        catDetector.RecountPos();

        if (!StaticData.tutorial)
        {
            StopAllCoroutines();

            if (mCurrTimerTick != 0)
                StartCoroutine(Timer(mCurrTimerTick));
            else
                StartCoroutine(Timer(StaticData.CatParams.Where(x => x.id == StaticData.gameInfo.currentCatId).First().catchTime));
        }
	}

	/// <summary>
	/// No coroutines are stopped here; Pause's Stop is expected to have ended the previous
	/// countdown.
	/// </summary>
	public void RunFromPause()
	{
        if (!StaticData.tutorial)
            StartCoroutine(Timer(mCurrTimerTick));
	}

    /// <summary>
    /// The timer ended itself when it showed the add-time window, so the bonus seconds start a
    /// fresh countdown.
    /// </summary>
    internal void RunAfterVideo(float time)
    {
        StartCoroutine(Timer(time));
    }

    public void Stop()
    {
        StopAllCoroutines();
    }

	void SetCatchObject(bool ARenabled)
	{
        if (ARenabled)
        {
            if(!StaticData.tutorial)
                catchObject.SetPosition(spawnPostion);
            else
                catchObject.SetPosition(tutorialPosition);
            catchObject.Init(StaticData.gameInfo.currentCatId);
            currCatchObject = catchObject;
        }
        else
        {
            simpleCatchObject.Init(StaticData.gameInfo.currentCatId);
            currCatchObject = simpleCatchObject;
        }
	}

	public void HighLightObject()
	{
		if (StaticData.AR_Enabled)
			catchCircle.Show();
	}

	public void UnlightObject()
	{
		if (StaticData.AR_Enabled)
			catchCircle.Hide();
	}

	public void MakeObjectTrackable()
	{
		UnlightObject();
	}
    
    /// <summary>
    /// A golden ball catches 0.5 s after the throw whether or not a detector fires. CancelInvoke
    /// keeps only one pending call across quick throws. Invoke looks the method up by name, so
    /// renaming CatchObject breaks this.
    /// </summary>
    public void CheckForGoldenBall()
    {
        if (StaticData.gameInfo.currentBall == BallType.GOLD)
        {
            CancelInvoke();
            Invoke("CatchObject",0.5f);
        }
    }

    /// <summary>
    /// An escapable ball outside the tutorial succeeds when the roll is at least 0.5, roughly half
    /// the time. On a miss the object laughs and the countdown keeps running. Other balls stop the
    /// countdown and call Catch immediately, as well as through ShowCatch.
    /// </summary>
    public void CatchObject()
    {
        if (StaticData.BallParams[StaticData.gameInfo.currentBall].isEscapeAble && !StaticData.tutorial)
        {
                if (Random.Range(0, 1f) >= 0.5f)
                {
                    mCurrTimerTick = 0;
                    StopAllCoroutines();
                    ShowCatch();
                }
                else
                {
                    currCatchObject.Laugh();
                }
        }
        else
        {
            StopAllCoroutines();
            ShowCatch();
            currCatchObject.Catch();
        }

    }

    public void ReleaseObject()
    {
        catchObject.Escape();
    }

    /// <summary>
    /// Results that arrive after GameController has stopped, such as a late escape after a catch,
    /// are dropped.
    /// </summary>
    private void NotifyGameThatObjectCatched()
    {
        if (Game.GameController.GetInstance().CheckState())
            if(OnObjectCatched != null)
                OnObjectCatched();
    }

    private void NotifyGameThatObjectEscaped()
    {
        if (Game.GameController.GetInstance().CheckState())
            if (OnObjectEscaped != null)
                OnObjectEscaped();
    }

    private void MissBall()
    {
        UnlightObject();
    }

    /// <summary>
    /// The effect is placed 2 units along -z from the object and removed after 3.5 s. CancelInvoke
    /// drops a pending golden-ball catch so it cannot fire again.
    /// </summary>
    public void ShowCatch()
    {
        var catchParticles = Instantiate(catCatchedEffectPrefab);
        var pos = currCatchObject.transform.position;
        pos.z -= 2;
        catchParticles.transform.position = pos;
        catchParticles.transform.rotation = Quaternion.identity;
        Destroy(catchParticles, 3.5f);

        CancelInvoke();
        StartCoroutine(CatchCat());
    }

    public void ShowMiss(Vector3 pos)
	{
		var missParticles = Instantiate(ballVanishEffectPrefab);
		missParticles.transform.position = pos;
        missParticles.transform.rotation = Quaternion.identity;
        Destroy(missParticles, 1f);
	}

    /// <summary>
    /// Catch runs after a 2 s delay; a Stop within that window cancels it.
    /// </summary>
    private IEnumerator CatchCat()
    {
        yield return new WaitForSeconds(2);
        currCatchObject.Catch();
		if (!StaticData.AR_Enabled)
			movableCamera.Move();
    }

	public void ReleaseTimer()
	{
	    mCurrTimerTick = 0;
	}

	/// <summary>
	/// Example: time 5 shows 4, 3, 2, 1 over four waits, then the loop exits at 1. The first
	/// timeout with VideoChance set offers more time and stops every coroutine, including this one.
	/// Otherwise VideoChance is reset for the next round and the object is released.
	/// </summary>
	private IEnumerator Timer(float time)
	{
		var timeLeft = time;
		while(timeLeft > 1)
		{
            StaticData.gameInfo.time = --timeLeft;
			mCurrTimerTick = timeLeft;
			Game.GameViewController.GetInstance().UpdatePlayerTimer();
			yield return mWait;
		}
        if (StaticData.VideoChance)
        {
		    UIController.GetInstance().ShowAddTimeWindow();
            mCurrTimerTick = 0;
            StopAllCoroutines();
        }
        else
        {
            StaticData.VideoChance = true;
            mCurrTimerTick = 0;
            ReleaseObject();
        }
	}

}
