/*
 * Shows or hides its own object from StaticData.availableAd each time it is enabled.
 */
using UnityEngine;

public class AdvertiseButton : MonoBehaviour
{
	
	void OnEnable ()
	{
		CheckEnabled();
	}
	
	void CheckEnabled()
	{
		if(StaticData.availableAd)
			gameObject.SetActive(true);
		else
			gameObject.SetActive(false);
	}
	
}
