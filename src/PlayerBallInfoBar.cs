/*
 * Shows the player's wool, silver and gold ball counts; each is stored encoded and is decoded with
 * Base64Xor straight into its text field on every UpdateInfo call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerBallInfoBar : MonoBehaviour {

    [SerializeField] [Header("wool ball")] private Text woolBallValue;
    [SerializeField] [Header("silver ball")] private Text silverBallValue;
    [SerializeField] [Header("gold ball")] private Text goldenBallValue;

    public void UpdateInfo() {
        woolBallValue.text = Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.WOOL]);
        silverBallValue.text = Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.SILVER]);
        goldenBallValue.text = Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.GOLD]);
    }
}
