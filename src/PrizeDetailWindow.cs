/*
 * Shows the prize sprite and reward amount, both looked up by the same id in StaticData; the
 * button listener is registered once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrizeDetailWindow : MonoBehaviour
{
	#region References
	[SerializeField] private Image prizeImage;
	[SerializeField] private Text quantityText;
	[SerializeField] private Button getRewardButton;
	#endregion
	
	private void Awake()
	{
		getRewardButton.onClick.AddListener(Click);	
	}
	
	public void Init(int id)
	{
		prizeImage.sprite = StaticData.PopupPrizeItemImages[id];
		quantityText.text = StaticData.FortunePrizes[id].reward.ToString();
	}

	private void Click()
	{

	}
}
