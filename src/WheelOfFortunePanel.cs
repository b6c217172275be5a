/*
 * Runs the lucky wheel: Play spends one encoded lucky ticket and spins the wheel. The wheel's stop
 * event shows the prize window and re-enables the start button, and GetReward grants the prize at
 * the wheel's result index. GetFreeTicketsButtonClick requests a rewarded video, passing
 * GetFreeTickets, which adds one to three tickets.
 */
using UnityEngine;
using UnityEngine.UI;

public class WheelOfFortunePanel : MonoBehaviour {

    [SerializeField] private WheelOfFortune wheel;
    [SerializeField] private Button startButton;
    [SerializeField] private Text ticketsCount;

    private void Awake() {
        // Subscribed in Awake, so every stop of the wheel shows the results and unlocks the start
        // button.
        wheel.OnStopped += ShowResults;
    }

    private void OnEnable() {
        UpdateInfo();
    }

    public void Play() {
        int tickets = System.Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().luckyTicketCount));
        if (tickets > 0) {
            StaticData.wheelOfFortuneGameCount++;
            tickets--;
            Player.Instance.GetInfo().luckyTicketCount = Base64Xor.Encode(tickets.ToString());
            wheel.Run();
            // The start button stays disabled until the stop event, so a second spin cannot be
            // started from it mid-spin.
            Desactivate();
            UpdateInfo();
            StaticData.SaveData();
        } else {
            // With no tickets left, the alert's action opens the shop at the ticket section.
            UIController.GetInstance().ShowAlertWindow(UIController.GetInstance().ShowShopPanelToTickets, _define.noAvailableItems, _define.notAvailableItemsShopLabel);
        }
    }

    public void GetReward() {
        var prize = StaticData.FortunePrizes[wheel.GetResult()];
        prize.GetReward();
        UpdateInfo();
        StaticData.SaveData();
    }

    public void GetFreeTicketsButtonClick() {
        // The last callback shows the no-ad alert.
        Dordevel.Dordevel.getInstance().ShowVideo(AdType.REWARDED, GetFreeTickets, null, () => {
            UIController.GetInstance().ShowAlertWindow(null, _define.noAvailableAdv, "close");
        });
    }

    public void SetDefault() {
        wheel.SetDefault();
    }

    private void UpdateInfo() {
        ticketsCount.text = Base64Xor.Decode(Player.Instance.GetInfo().luckyTicketCount);
    }

    private void ShowResults() {
        UIController.GetInstance().ShowGetPrizeWindow(wheel.GetResult());
        Activate();
    }

    private void Activate() {
        startButton.interactable = true;
    }

    private void Desactivate() {
        startButton.interactable = false;
    }

    private int CalculateTicketReward() {
        // The rate runs from 0 to 100. Multiples of 7, 0 included, give 3 (15 values); other
        // multiples of 3 give 2 (29 values); the rest give 1 (57 values). For example, 21 gives 3,
        // 9 gives 2 and 10 gives 1.
        var rate = Random.Range(0, 101);
        var value = 1;
        if (rate % 7 == 0) {
            value = 3;
            return value;
        }
        else if (rate % 3 == 0) {
            value = 2;
            return value;
        }
        return value;
    }

    private void GetFreeTickets() {
        StaticData.wheelOfFortuneAdCounter++;
        var tickets = System.Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().luckyTicketCount));
        var rewardTicketsCount = CalculateTicketReward();
        tickets += rewardTicketsCount;
        Player.Instance.GetInfo().luckyTicketCount = Base64Xor.Encode(tickets.ToString());
        StaticData.SaveData();
        UpdateInfo();
    }

    public void TryToAddTickets() {
        UIController.GetInstance().ShowShopPanelToTickets();
    }
}
