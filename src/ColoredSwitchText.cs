/*
 * Switches a sibling Text between two inspector colours.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColoredSwitchText : MonoBehaviour {
	
	private Text mText;
	
	public Color activeColor;
	public Color inactiveColor;
	
	void Awake(){
		mText = GetComponent<Text>();
	}
	
	public void SetActive(bool active){
		// Fetched again so SetActive still works if it is called before Awake has run.
		mText = GetComponent<Text>();
		mText.color = active ? activeColor : inactiveColor;
	}
}
