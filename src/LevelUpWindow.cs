/*
 * Rolls a level-up reward, shows it in a window and grants it: a lure count that grows with level,
 * plus one random second prize of gold balls, silver balls, lucky tickets or money. Init calls
 * calculateReward, which fills three fields, then shows and credits them by decoding each stored
 * amount, adding to it and encoding it again. When the shared level-up flag is set, Init clears it
 * and logs an analytics snapshot, taken after crediting so the logged counts include this reward.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelUpWindow : MonoBehaviour
{
    [SerializeField]
    private LocalizedText headerText;

    [SerializeField]
    private Text rewardText;

    /// <summary>
    /// Indexed by prizeType - 1, so its order must match the prize switch (gold balls, silver
    /// balls, tickets, money), and at least four sprites are needed.
    /// </summary>
    [SerializeField]
    private Sprite[] prizes;

    /// <summary>
    /// Filled by calculateReward and read by Init; they keep the last roll until the next call.
    /// </summary>
    int lurNum = 0;
    int prizeType = 0;
    int prizeAmount = 0;

    [SerializeField]
    private Image SecondRewardIcon;
    [SerializeField]
    private Text SecondRewarText;

    public void Init()
    {
        // Must run first, since the texts, the icon and the crediting below all read the fields it
        // sets; each Init call rolls and credits a new reward.
        calculateReward();

        headerText.text = Localizator.GetTextValue(_define.levelUpPrefixLabel) + " " + Player.Instance.GetInfo().level + " " + Localizator.GetTextValue(_define.levelText);
        rewardText.text = lurNum.ToString();
        SecondRewardIcon.sprite = prizes[prizeType - 1];
        SecondRewarText.text = prizeAmount.ToString();

        int currentAmount = 0;
        switch (prizeType)
        {
            case 1:
                currentAmount = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.GOLD]));
                Player.Instance.GetInfo().playerBalls[BallType.GOLD] = Base64Xor.Encode((currentAmount + prizeAmount).ToString());
                break;
            case 2:
                currentAmount = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.SILVER]));
                Player.Instance.GetInfo().playerBalls[BallType.SILVER] = Base64Xor.Encode((currentAmount + prizeAmount).ToString());
                break;
            case 3:
                int currentTicketsAmount = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().luckyTicketCount));
                Player.Instance.GetInfo().luckyTicketCount = Base64Xor.Encode((currentTicketsAmount + prizeAmount).ToString());
                break;
            case 4:
                int currentMoneyAmount = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().money));
                Player.Instance.GetInfo().money = Base64Xor.Encode((currentMoneyAmount + prizeAmount).ToString());
                break;
        }

        // The lures are credited whatever second prize was rolled.
        int currentLure = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().lureCount));
        Player.Instance.GetInfo().lureCount = Base64Xor.Encode((currentLure + lurNum).ToString());

        if (StaticData.levelUp)
        {
            StaticData.levelUp = false;
            SendInfo();
        }
    }

    private void calculateReward()
    {
        // Integer division gives one lure per full ten levels, with a floor of one: level 7 gives
        // 0 and then 1, while level 25 gives 2.
        lurNum = Player.Instance.GetInfo().level / 10;
        if (lurNum == 0)
        {
            lurNum = 1;
        }

        prizeType = 0;
        // The int overload excludes the upper bound, so the roll is 1 to 19 and every value lands
        // in one band: 1 gives type 1 (1 in 19), 2 to 4 type 2, 5 to 9 type 3, and 10 to 19 type
        // 4, so prizeType is never left at 0.
        var random = UnityEngine.Random.Range(1, 20);
        if (random <= 1 && random > 0)
            prizeType = 1;
        if (random <= 4 && random > 1)
            prizeType = 2;
        if (random <= 9 && random > 4)
            prizeType = 3;
        if (random <= 19 && random > 9)
            prizeType = 4;

        prizeAmount = 0;
        int from = 0;
        int to = 0;
        switch (prizeType)
        {
            case 1:
                from = Mathf.CeilToInt(Player.Instance.GetInfo().level * 0.25f);
                to = Mathf.CeilToInt(Player.Instance.GetInfo().level * 0.5f);
                // The upper bound is raised by one so it can be drawn; at level 10 type 1 gives 3
                // (2.5 rounded up) to 5, and at level 1 exactly 1.
                prizeAmount = UnityEngine.Random.Range(from, to + 1);
                break;
            case 2:
                from = Mathf.CeilToInt(Player.Instance.GetInfo().level * 0.5f);
                to = Mathf.CeilToInt(Player.Instance.GetInfo().level * 1);
                // Types 2 and 3 both give half the level rounded up through the full level, so
                // level 10 gives 5 to 10.
                prizeAmount = UnityEngine.Random.Range(from, to + 1);
                break;
            case 3:
                from = Mathf.CeilToInt(Player.Instance.GetInfo().level * 0.5f);
                to = Mathf.CeilToInt(Player.Instance.GetInfo().level * 1f);
                prizeAmount = UnityEngine.Random.Range(from, to + 1);
                break;
            case 4:
                from = Mathf.CeilToInt(Player.Instance.GetInfo().level * 0.5f);
                to = Mathf.CeilToInt(Player.Instance.GetInfo().level * 1f);
                // Type 4 draws the same range and multiplies it by 20, so level 10 gives 100 to
                // 200 in steps of 20.
                prizeAmount = UnityEngine.Random.Range(from, to + 1) * 20;
                break;
        }
    }

    private void SendInfo()
    {
        // Same rarity counting as the level-up panel: cat id x reads its rarity from CatParams[x -
        // 1].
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
        Analytics.LogEvent(_define.levelUpInfoKey, val);
    }
}
