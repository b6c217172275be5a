/*
 * Reports its own clicks through OnSelected, passing its GameObject, and shows selection by alpha:
 * full opacity when selected, 0.6 otherwise. ID lets a group map the button to a value.
 */
using UnityEngine;

public class HighlightButton :MonoBehaviour
{
	public int ID;
	
	private UnityEngine.UI.Button selfButton;
	private UnityEngine.UI.Image selfImage;
	
	public System.Action<GameObject> OnSelected;
	
	void Awake()
	{
		selfButton = GetComponent<UnityEngine.UI.Button>();
		selfImage = GetComponent<UnityEngine.UI.Image>();
		
		selfButton.onClick.AddListener(Notify);
	}
	
	public void Select(bool active){
		float alpha = !active ? 0.6f : 1f;
		selfImage.color = new Color(selfImage.color.r,
									selfImage.color.g,
									selfImage.color.b,
									alpha);
	}
	
	void Notify(){
		if(OnSelected != null)
			OnSelected(gameObject);
	}
}
