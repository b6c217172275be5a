/*
 * Shows one shop item, picked by its index into the purchase id list; that id keys its text, image
 * and cost data, and the purchase the buy button starts.
 */
using UnityEngine;
using UnityEngine.UI;
using Dordevel.Purchasing;

public class ShopDetailItemWindow : MonoBehaviour
{

    [SerializeField] private Image itemImage;
    [SerializeField] private Image coinsIcon;
    [SerializeField] private Text itemDetailText;
    [SerializeField] private Text itemCostText;

    /// <summary>
    /// Index into StaticData.PurchasesId, set by Init and read again on buy.
    /// </summary>
    private int mCurrentId;

    public void Init(int itemId) {        
        mCurrentId = itemId;       
        itemDetailText.text = Localizator.GetTextValue(StaticData.PurchasesId[mCurrentId]);
        itemImage.sprite = StaticData.ShopItemImages[StaticData.PurchasesId[mCurrentId]];
        var type = StaticData.PurchaseItemInfo[StaticData.PurchasesId[mCurrentId]].costType;
        // Coin items show the static cost with a coin icon; every other cost type shows the
        // store's localized price and hides the icon.
        if (type == CostType.COINS) {
            itemCostText.text = StaticData.PurchaseItemInfo[StaticData.PurchasesId[mCurrentId]].cost.ToString();
            coinsIcon.gameObject.SetActive(true);
        } else {
            itemCostText.text = Purchaser.GetInsance().GetProductLocalizedPriceByID(StaticData.PurchasesId[mCurrentId]);
            coinsIcon.gameObject.SetActive(false);
        }
    }

    public void HandleBuyButtonClick() {
        ShopController.GetInstance().MakePurchase(StaticData.PurchasesId[mCurrentId]);
    }
}
