/*
 * Calls Show on every assigned achievement element each time the panel is enabled, so the elements
 * reflect current progress whenever it opens.
 */
using UnityEngine;

public class AchivePanel : MonoBehaviour {

	[SerializeField]
	private AchievementElement[] playerAchievs;

	void OnEnable()
	{
		for (int i = 0; i < playerAchievs.Length; i++)
		{
			playerAchievs [i].Show ();
		}
	}

}
