using UnityEngine;
using UnityEngine.UI;



public class PlayerWonWindow : MonoBehaviour {
  // Текст со основным вознаграждением
  [SerializeField]
  private Text          baseRewardLabel;

  // Текст с дополнительным вознаграждением
  [SerializeField]
  private Text          addRewardLabel;

  // Картинка с предметом, которое выпадает за просмотр рекламы
  [SerializeField]
  private Image         addRewardImage;

  // Панелька с дополнительным вознаграждением
  [SerializeField]
  private GameObject    addRewardField;


  private RewardInfo      addReward;
  



  /// <summary>
  /// Показать информацию о выигрыше
  /// </summary>
  /// <param name="baseReward">Основная награда</param>
  /// <param name="isAdReward">Есть ли награда в рекламе</param>
  public void Show (RewardInfo baseReward, bool isAdReward) {
    // The base reward is granted on every call, not on claim.
    baseReward.GetReward ();
    baseRewardLabel.text = baseReward.reward.ToString ();

    // With no ad reward the bonus field is hidden, and its label and image keep their old
    // contents.
    addRewardField.SetActive (isAdReward);
    if (isAdReward) {
      // The integer Range excludes its max, so ind is 3..10. FortunePrizes and
      // PopupPrizeItemImages must both reach index 10 and line up.
      int ind = UnityEngine.Random.Range (3, 11);

      addReward = StaticData.FortunePrizes [ind];
      addReward.GetReward ();
      addRewardLabel.text = addReward.reward.ToString ();
      addRewardImage.sprite = StaticData.PopupPrizeItemImages [ind];
    }
  }

}
