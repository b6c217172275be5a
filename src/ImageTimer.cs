/*
 * Counts down once per _define.timeStep and fills an image by the elapsed share. At zero it raises
 * TimeOut and then hides itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ImageTimer : MonoBehaviour {
	[SerializeField] Image timerImage = null;
	[SerializeField] Text timerText = null;
	int time;
	int currTime;
	public Action TimeOut;
	WaitForSeconds mWaitForSeconds;

	public void Run(int currCount, int count) {
		time = count;
		currTime = currCount;
		mWaitForSeconds = new WaitForSeconds(_define.timeStep);
		StopAllCoroutines();
		StartCoroutine(Process());
	}

	public void Stop() {
		StopAllCoroutines();
	}

	void OutOfTime() {
		if (TimeOut != null) {
			TimeOut();
		}
		gameObject.SetActive(false);
	}

	IEnumerator Process() {
		while (true) {
			if (currTime == 0) {
				OutOfTime();
				break;
			}
			// The count drops before display: with time 120 and currTime 120, the first tick shows
			// 119/60 = 1m and fills to 1 − 119/120 ≈ 0.008.
			timerText.text = ((--currTime) / 60).ToString() + "m";
			timerImage.fillAmount = 1f - (float)currTime / time;
			yield return mWaitForSeconds;
		}
	}
}
