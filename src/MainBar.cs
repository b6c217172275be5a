/*
 * Controls the top bar's player level and money fields. SetActivePlayerInfo toggles them and
 * refreshes level, money and the XP bar from Player and StaticData, while the other two methods
 * hide both fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainBar : MonoBehaviour {
	#region PlayerInfo
	[Header("PlayerInfo")]
	[SerializeField] Text playerMoneyValue = null;
	[SerializeField] Text playerLevelValue = null;
	[SerializeField] ImageSlider playerLevelBar = null;
	[SerializeField] GameObject playerLevelField = null;
	[SerializeField] GameObject playerMoneyField = null;
	#endregion

	public void SetActivePlayerInfo(bool isActive) {
		playerLevelField.SetActive(isActive);
		playerMoneyField.SetActive(isActive);
		playerLevelValue.text = Player.Instance.GetInfo().level.ToString();
		// Money is held encoded in the player info and goes through Base64Xor.Decode before
		// display.
		playerMoneyValue.text = Base64Xor.Decode(Player.Instance.GetInfo().money);
		playerLevelBar.SetDefaultValue(StaticData.gameInfo.nextLevelXp);
		playerLevelBar.RecalculateValue(StaticData.gameInfo.currentXp);
	}

	public void SetTitleActive(bool isActive, string text) {
		// The null checks let this run on bars that lack either field, unlike SetActivePlayerInfo.
		if (playerLevelField != null) {
			playerLevelField.SetActive(false);
		}
		if (playerMoneyField != null) {
			playerMoneyField.SetActive(false);
		}
	}

	public void SetActiveGameInfo() {
		playerLevelField.SetActive(false);
		playerMoneyField.SetActive(false);
	}
}
