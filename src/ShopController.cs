/*
 * Routes shop purchases as a scene singleton. Coin items are paid from the encoded balance here,
 * and money items go to the store purchaser, whose success callback lands in
 * HandleSuccessPurchase. Action items grant their reward at once. The controller also grants free
 * coins and free wool balls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Dordevel;
using Dordevel.Purchasing;

public class ShopController : MonoBehaviour
{
    private static ShopController _instance;

    /// <summary>
    /// Only the first instance hooks the purchaser callbacks; a later copy is destroyed without
    /// rebinding them.
    /// </summary>
    private void Awake() {
        if (_instance == null) {
            _instance = this;
            Purchaser.GetInsance().OnPurchaseSucceeded = HandleSuccessPurchase;
            Purchaser.GetInsance().OnPurchaseFailed = HandleFailedPurchase;
        }
        else {
            Destroy(gameObject);
        }
    }

    public static ShopController GetInstance() {
        return _instance;
    }

    public void MakePurchase(string id) {
        var info = StaticData.PurchaseItemInfo[id];
        if (info.costType == CostType.COINS) {
            var playerCoinsCount = System.Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().money));
            if (playerCoinsCount >= info.cost) {
                // A balance of 100 and a cost of 30 leaves 70, which is re-encoded as a string
                // before the shared success path grants the item.
                playerCoinsCount -= info.cost;
                Player.Instance.GetInfo().money = Base64Xor.Encode(playerCoinsCount.ToString());
                HandleSuccessPurchase(id);
            }
            else {
                // When the player is short on coins, the window's action retries MakePurchase with
                // the small coins pack id.
                UIController.GetInstance().ShowNoMoneyWindow(() => { MakePurchase(_define.smallCoinsPackId); });
            }
        }
        else if (info.costType == CostType.MONEY) {
            Purchaser.GetInsance().BuyProductID(id);
        }
        else if (info.costType == CostType.ACTION) {
            // Action items skip the saving, UI refresh and analytics that HandleSuccessPurchase
            // does.
            info.GetReward();
        }
    }

    public void HandleSuccessPurchase(string id) {
        var purchaseInfo = StaticData.PurchaseItemInfo[id];
        purchaseInfo.GetReward();

        // The UI controller may be absent, in which case the refresh is skipped.
        if (UIController.GetInstance() != null) {
            UIController.GetInstance().UpdatePlayerInfo();
        }
        StaticData.SaveData();

        var parameters = new Dictionary<string, object>();
        parameters.Add(_define.itemTypeKey, purchaseInfo.type);
        parameters.Add(id, true);
        Analytics.LogEvent(_define.purchaseSucKey, parameters);
    }

    public void RestorePurchases() {
        Purchaser.GetInsance().RestorePurchases();
    }

    public void HandleFailedPurchase(string id) {
        
    }

    public void GetFreeCoins() {
        var coinsCount = System.Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().money));
        coinsCount += _define.freeMoneyReward;
        Player.Instance.GetInfo().money = Base64Xor.Encode(coinsCount.ToString());
        StaticData.isAdvWindowShowed = true;
        StaticData.SaveData();
        if (UIController.GetInstance() != null) {
            UIController.GetInstance().UpdatePlayerInfo();
        }
        // Returns the free-coins flow to the menu state and restarts its timer.
        FreeCoinsController.GetInstance().State = GameState.PLAYER_MENU;
        FreeCoinsController.GetInstance().StartTimer();
    }

    public void GetFreeBalls() {
        var woolBallsCount = System.Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().playerBalls[BallType.WOOL]));
        woolBallsCount += 5;
        Player.Instance.GetInfo().playerBalls[BallType.WOOL] = Base64Xor.Encode(woolBallsCount.ToString());
        // Resumes gameplay only when a game controller exists, then saves the five extra wool
        // balls.
        if (Game.GameController.GetInstance() != null) {
            Game.GameController.GetInstance().Resume();
        }
        StaticData.SaveData();
    }
}
