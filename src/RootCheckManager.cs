/*
 * Asks an Android Java plugin whether the device is rooted and logs the reply it receives in
 * OnCallBack, while Load creates one persistent manager and hides the popup.
 */
using UnityEngine;

public class RootCheckManager : MonoBehaviour {
	private static RootCheckManager instance;

	public GameObject rootPopup;

	public void OnCallBack(string result) {
		Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!  " + result + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		if (result == "Rooted") {
		}
	}

	void Awake () {
		instance = this;
		DontDestroyOnLoad(this);
	}

	public void RootCheck() {
		AndroidJavaClass unityRootCheck = new AndroidJavaClass("jp.co.garbero.app.unity_root_check.UnityRootCheck");
		// The second argument matches the GameObject name set in Load.
		unityRootCheck.CallStatic("isRooted", "RootCheckManager");
	}

	public static RootCheckManager Load() {
		if (
			instance == null
			) {
			instance = new GameObject("RootCheckManager").AddComponent<RootCheckManager>();
			instance.transform.localPosition = Vector3.zero;
			instance.transform.localScale = Vector3.one;
			instance.transform.localRotation = Quaternion.identity;
			// An active scene object named rootPopup must exist, because GameObject.Find skips
			// inactive objects.
			instance.rootPopup = GameObject.Find ("rootPopup");
			instance.rootPopup.SetActive(false);
		}
		return instance;
	}

	/// <summary>
	/// Returns null until Load or Awake has run.
	/// </summary>
	public static RootCheckManager GetInstance() {
		return instance;
	}
}
