/*
 * Keeps one HighlightButton of the group selected and maps the selected button's ID to a
 * PlayerSex. Approve writes that value into the player info, fires OnApproved, then refreshes the
 * map view.
 */
using UnityEngine;

public class ButtonHighlightGroup : MonoBehaviour 
{
	
	public HighlightButton[] buttons;
	
	PlayerSex selectedSex;
	
	public System.Action OnApproved;

	void Awake()
	{
		SignButtons();
	}
	
	void Start ()
	{
		// The first button is the default selection, so buttons needs at least one entry.
		Highlight(buttons[0].gameObject);
	}
	
	void SignButtons()
	{
		for(int i=0;i<buttons.Length;i++)
		{
			buttons[i].OnSelected += Highlight;
		}
	}
	
	void Highlight(GameObject sender)
	{
		for(int i=0;i<buttons.Length;i++)
		{
			buttons[i].Select(false);
		}
		
		sender.GetComponent<HighlightButton>().Select(true);
		selectedSex = (PlayerSex)sender.GetComponent<HighlightButton>().ID;
	}
	
	public void Approve()
	{
		Player.Instance.GetInfo().sex = selectedSex;
		if(OnApproved!=null)
			OnApproved();
		Map.MapViewController.GetInstance().UpdatePlayerInfo();
	}
}
