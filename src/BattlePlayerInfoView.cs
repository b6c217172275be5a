/*
 * Shows one side of a PvP battle: the name label, the portrait, the summed team strength and one
 * cat element per team slot. Awake binds every slot element to this view's playerType before any
 * display call. UpdateInfo fills the view from a PlayerInfo, and a null PlayerInfo clears it.
 * SetDefault applies the same cleared state that UpdateInfo shows for null.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class BattlePlayerInfoView : MonoBehaviour
{
    [SerializeField]
    private BattleCatElement[] playerCatTeam;
    [SerializeField]
    private Text playerNameLabel;
    [SerializeField]
    private Image playerIconImage;
    [SerializeField]
    private Text playerTeamStrengthLabel;
    public PlayerType playerType;

    /// <summary>
    /// Runs once before any UpdateInfo call, so each cat element already knows which side it
    /// belongs to when Show is called.
    /// </summary>
    private void Awake()
    {
        for (int i = 0; i < playerCatTeam.Length; i++)
        {
            playerCatTeam[i].Init(playerType);
        }
    }

    public void UpdateInfo(PlayerInfo info)
    {
        if (info != null)
        {
            if (playerType == PlayerType.ENEMY)
            {
                // The name is a localized key chosen by side, not the player's own name, so
                // enemies and the local player each get a fixed label.
                playerNameLabel.text = Localizator.GetTextValue("enemypvp");
            }
            else
            {
                playerNameLabel.text = Localizator.GetTextValue("youpvp");
            }
            playerIconImage.sprite = StaticData.PlayerIconImages[info.sex];
            // Strength is the sum over the whole pvpTeam, which can differ from the slots shown; a
            // team with strengths 10, 20 and 5 shows 35.
            playerTeamStrengthLabel.text = info.pvpTeam.Sum(x => x.strength).ToString();
            for (int i = 0; i < playerCatTeam.Length; i++)
            {
                // A team shorter than the slot array throws on the missing index. For example, 2
                // cats in 3 slots makes the third slot fall back to Show(0), an empty slot.
                try
                {
                    playerCatTeam[i].Show(info.pvpTeam[i].id);
                }
                catch (System.Exception)
                {
                    playerCatTeam[i].Show(0);
                }
            }
        }
        else
        {
            for (int i = 0; i < playerCatTeam.Length; i++)
            {
                playerCatTeam[i].Show(0);
            }
            playerNameLabel.text = string.Empty;
            playerTeamStrengthLabel.text = string.Empty;
            playerIconImage.sprite = StaticData.PlayerIconImages[PlayerSex.NONE];
        }
    }

    public void SetDefault()
    {
        for (int i = 0; i < playerCatTeam.Length; i++)
        {
            playerCatTeam[i].Show(0);
        }
        playerNameLabel.text = string.Empty;
        playerTeamStrengthLabel.text = string.Empty;
        playerIconImage.sprite = StaticData.PlayerIconImages[PlayerSex.NONE];
    }
}
