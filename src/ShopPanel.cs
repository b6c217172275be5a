/*
 * Shop screen that refreshes the ball bar when enabled and jumps the scroll view to an item
 * section by setting the content's anchored position.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : MonoBehaviour {

    [SerializeField] private PlayerBallInfoBar ballInfoBar;
    [SerializeField] private ScrollRect shopView;
    private Vector2 ballPosition = Vector2.zero;
    /// <summary>
    /// Vertical content offsets for the coins, tickets and lure sections.
    /// </summary>
    private Vector2 moneyPosition = new Vector2(0, 960);
    private Vector2 ticketsPosition = new Vector2(0, 1320);
    private Vector2 lurePosition = new Vector2(0, 1700);

    private void OnEnable() {
        ballInfoBar.UpdateInfo();
    }

    public void UpdateInfo() {
        ballInfoBar.UpdateInfo();
    }

    public void ScrollToItems(PurchaseType itemType) {
        switch (itemType) {
            case PurchaseType.COINS:
                shopView.content.anchoredPosition = moneyPosition;
                break;
            case PurchaseType.TICKET:
                shopView.content.anchoredPosition = ticketsPosition;
                break;
            case PurchaseType.LURE:
                shopView.content.anchoredPosition = lurePosition;
                break;
            // Any type without its own case scrolls to the zero offset.
            default:
                shopView.content.anchoredPosition = ballPosition;
                break;
        }
    }

}
