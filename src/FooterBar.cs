/*
 * Manages the footer's button row. At Awake it collects FooterBarButton components from the first
 * child's children and selects the third. SwitchButtonState swaps sprites and active state so only
 * the chosen index is marked. Each frame outside the tutorial it lifts the bar 90 units while a
 * banner is requested and restores it otherwise.
 */
using UnityEngine;

public class FooterBar : MonoBehaviour
{
	Transform tr;
	FooterBarButton[] buttons;
	[SerializeField]
	Sprite _selectedButton;
	
	[SerializeField]
	Sprite _normalButton;

	/// <summary>
	/// Only the first buttonNum entries are updated, so the first child needs at least five
	/// children.
	/// </summary>
	int buttonNum = 5;
	float startH;
	int bannerHeight;
	Vector3 initPos;

	void Awake ()
	{
		// Stored before any shift, as the rest position Update returns to.
		initPos = GetComponent<RectTransform>().anchoredPosition;
		Debug.Log(initPos);
		tr = transform.GetChild(0);
		
		buttons = new FooterBarButton[tr.childCount];
		for(int i=0;i<buttons.Length;i++)
			buttons[i] = tr.GetChild(i).GetComponent<FooterBarButton>();
		
		SwitchButtonState(2);
	}
	
	void Start()
	{
		Debug.Log("startH "+startH);
		Debug.Log("bannerheight" + bannerHeight);
		Debug.Log(2*startH + bannerHeight);
	}
	
	public void SwitchButtonState(int n)
	{
		for(int i=0;i<buttonNum;i++)
		{
			if(i==n)
			{
				buttons[i].GetComponent<UnityEngine.UI.Image>().sprite = _selectedButton;
				buttons[i].SetButtonActiveState(true);
			}
			else
			{
				buttons[i].GetComponent<UnityEngine.UI.Image>().sprite = _normalButton;
				buttons[i].SetButtonActiveState(false);
			}
		}
	}
	
	/// <summary>
	/// Banner height in pixels, stepped by screen height on a dpi/160 scale; e.g. dpi 320 gives
	/// scale 2, so a 1280-pixel screen (over 800, not over 1440) returns 100.
	/// </summary>
	int CalculateBannerHeight()
	{
		if(Screen.height <= 400*(Mathf.RoundToInt(Screen.dpi/160)))
			return 32*Mathf.RoundToInt(Screen.dpi/160);
		else if(Screen.height <= 720*(Mathf.RoundToInt(Screen.dpi/160)))
			return 50*Mathf.RoundToInt(Screen.dpi/160);
		return 90*Mathf.RoundToInt(Screen.dpi/160);
	}

	void Update(){
		if(!StaticData.tutorial)
		{
			if(StaticData.isBannerRequested)
			{
				GetComponent<RectTransform>().anchoredPosition = new Vector3(initPos.x,initPos.y+90,initPos.z);
			}
			else
			{
				GetComponent<RectTransform>().anchoredPosition = initPos;
			}
		}
	}
}
