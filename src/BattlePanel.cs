/*
 * Fills the two player info views with the own player and the current opponent; the opponent is
 * null until a search has completed.
 */
using UnityEngine;

public class BattlePanel : MonoBehaviour {

    [SerializeField] private BattlePlayerInfoView selfPlayerInfo;
    [SerializeField] private BattlePlayerInfoView enemyPlayerInfo;

    public void Init() {
        selfPlayerInfo.UpdateInfo(Player.Instance.GetInfo());
        enemyPlayerInfo.UpdateInfo(BattleController.GetInstance().GetOpponent());
    }

}
