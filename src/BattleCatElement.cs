/*
 * Shows one PvP team slot: a cat portrait for a nonzero cat id, otherwise an add-cat placeholder
 * chosen by whether the slot belongs to the enemy. Any click on the slot opens the team selection
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleCatElement : MonoBehaviour {

    public int ID;
    [SerializeField] private Button addCatButton;
    [SerializeField] private Image catImage;
    private PlayerType playerType;

    private void Awake() {
        addCatButton.onClick.AddListener(OnClickHandler);
    }

    /// <summary>
    /// Must run before Show, since the placeholder choice reads this type.
    /// </summary>
    public void Init(PlayerType type) {
        playerType = type;
    }

    public void Show(int catID) {
        if (catID == 0) {
            catImage.sprite = playerType == PlayerType.ENEMY ? StaticData.UIImages["add_enemy_cat"] : StaticData.UIImages["add_battle_cat"];
        } else {
            catImage.sprite = StaticData.CatImages[catID];
        }
    }

    public void SetDefault() {
        if (playerType == PlayerType.ENEMY) {
            catImage.sprite = playerType == PlayerType.ENEMY ? StaticData.UIImages["add_enemy_cat"] : StaticData.UIImages["add_battle_cat"];
        }
    }

    private void OnClickHandler() {
        BattleViewController.GetInstance().ShowTeamChoosePanel(); 
    }
}
