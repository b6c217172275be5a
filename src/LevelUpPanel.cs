/*
 * Fills a level-up panel's two texts from the player's current level. When the shared level-up
 * flag is set, it clears the flag and sends one analytics event describing the player's state.
 * Show is the entry point, and SendInfo is only reached through it.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelUpPanel : MonoBehaviour
{
    [SerializeField]
    private Text levelValueText;

    [SerializeField]
    private Text xpValueText;

    public void Show()
    {
        levelValueText.text = Localizator.GetTextValue (_define.levelText) + " " + Player.Instance.GetInfo ().level.ToString ();
        // The shown bonus is ten times the level, so level 7 reads "+ 70"; nothing here credits
        // it.
        xpValueText.text = "+ " + Player.Instance.GetInfo ().level * 10;
        // The flag is cleared before the event is sent, so showing the panel again for the same
        // level-up does not log a second event.
        if (StaticData.levelUp) {
            StaticData.levelUp = false;
            SendInfo ();
        }
    }

    private void SendInfo()
    {
        // Keys of the owned-cat collection are cat ids starting at 1, so id x reads its rarity
        // from CatParams[x - 1]; each rarity count scans all keys once.
        var common = Player.Instance.GetInfo().playerCatsList.Keys.Where(x => StaticData.CatParams[x - 1].rarity == Rarity.COMMON).Count();
        var rare = Player.Instance.GetInfo().playerCatsList.Keys.Where(x => StaticData.CatParams[x - 1].rarity == Rarity.RARE).Count();
        var epic = Player.Instance.GetInfo().playerCatsList.Keys.Where(x => StaticData.CatParams[x - 1].rarity == Rarity.EPIC).Count();
        var legend = Player.Instance.GetInfo().playerCatsList.Keys.Where(x => StaticData.CatParams[x - 1].rarity == Rarity.LEGENDARY).Count();
        var unique = Player.Instance.GetInfo().playerCatsList.Keys.Where(x => StaticData.CatParams[x - 1].rarity == Rarity.UNIQUE).Count();

        Dictionary<string, object> val = new Dictionary<string, object>()
        {
            { _define.playerMoneyKey, Player.Instance.GetInfo().money},
            { _define.playerLevelKey, Player.Instance.GetInfo().level},
            { _define.playerLuresKey, Player.Instance.GetInfo().lureCount},
            { _define.playerCatsCountCollectionKey, Player.Instance.GetInfo().playerCatsList.Keys.Count},
            { _define.playerCatsCollectionKey, new Dictionary<Rarity, object>()
                {
                    {Rarity.COMMON, common},
                    {Rarity.RARE, rare},
                    {Rarity.EPIC, epic},
                    {Rarity.LEGENDARY, legend},
                    {Rarity.UNIQUE, unique}
                }
            },
            { _define.playerBallsKey, new Dictionary<BallType, string>()
                {
                    {BallType.WOOL, Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.WOOL])},
                    {BallType.SILVER, Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.SILVER])},
                    {BallType.GOLD, Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.GOLD])}
                }
            },
            { _define.totalSessionCount, StaticData.sessionCount }
        };
        // The payload nests rarity counts and decoded ball counts as sub-dictionaries beside the
        // flat money, level, lure and session values.
        Analytics.LogEvent(_define.levelUpInfoKey, val);
    }
}
