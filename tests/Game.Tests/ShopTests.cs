/*
 * Exercises the shop through its real UI on a freshly started map. Each test seeds encoded coins
 * and ball counts in the player info, opens one slot's detail popup through OpenItem, presses buy,
 * and checks coins, counts, saved prefs and shown text. Store purchases grant their contents only
 * when Purchaser.PayNextPurchase is set first. Free coins need an available video and depend on
 * freeMoneyTick, which the tests move back by 600 to get past the cooldown.
 */
using Dordevel.Purchasing;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Read on each access, so it follows whatever PlayerInfo the current Player holds after a map
    /// start or reload.
    /// </summary>
    static PlayerInfo Info { get { return Player.Instance.GetInfo(); } }

    /// <summary>
    /// Money is stored encoded, and Decode.ToInt turns it back into the number the asserts compare.
    /// </summary>
    static int Coins() { return Decode.ToInt(Info.money); }

    // The shop opened on the map and one item's popup shown, as the item's button does.
    static ShopDetailItemWindow OpenItem(int slot)
    {
        UIController.GetInstance().ShowShopPanel();
        // The true argument also finds the popup while it is inactive, which it is until an item
        // is chosen.
        var window = Object.FindObjectOfType<ShopPanel>().GetComponentInChildren<ShopDetailItemWindow>(true);
        window.gameObject.SetActive(true);
        // The slot number picks the item. In the tests below, 2 is ten wool balls, 10 free coins,
        // 11 the small coin pack, 21 a bundle and 25 no ads.
        window.Init(slot);
        return window;
    }

    static string Text(Component parent, string name)
    {
        // Looks only at a direct child with that name. If there is none, Find returns null and the
        // test fails on the next call.
        return parent.transform.Find(name).GetComponent<Text>().text;
    }

    [Fact]
    public void TenWoolBallsCost90CoinsAndTooFewCoinsOpenTheNoMoneyWindowThatBuysTheSmallPack()
    {
        MapPlay.StartMap(Launch.NewDataFolder());
        Info.money = Base64Xor.Encode("100");
        Info.playerBalls[BallType.WOOL] = Base64Xor.Encode("30");
        var window = OpenItem(2);
        Assert.Equal("90", Text(window, "itemCostText"));

        // Starting with 100 coins, the buy leaves 100 − 90 = 10 coins and 30 + 10 = 40 wool balls.
        // The count is checked in memory, in PlayerPrefs and on the info bar.
        window.HandleBuyButtonClick();
        Assert.Equal(10, Coins());
        Assert.Equal(40, Decode.ToInt(Info.playerBalls[BallType.WOOL]));
        Assert.Equal(40, PlayerPrefs.GetInt(_define.woolBallKey));
        Assert.Equal("40", Text(Object.FindObjectOfType<PlayerBallInfoBar>(), "woolBallValue"));

        Info.money = Base64Xor.Encode("50");
        // With 50 coins the 90-coin price is not met, so nothing changes and the no-money window
        // opens. Its OK buys the small pack, giving 50 + 500 = 550 once payment is allowed.
        window.HandleBuyButtonClick();
        Assert.Equal(50, Coins());
        Assert.Equal(40, Decode.ToInt(Info.playerBalls[BallType.WOOL]));
        Purchaser.PayNextPurchase = true;
        GameObject.Find("notHaveMoneyWindow").GetComponent<AlertDialog>().OnOkClick();
        Assert.Equal(550, Coins());
    }

    [Fact]
    public void ACoinPackShowsTheStorePriceAndTheUnpaidStoreGrantsNothing()
    {
        MapPlay.StartMap(Launch.NewDataFolder());
        Info.money = Base64Xor.Encode("100");
        var window = OpenItem(11);
        // A coin pack shows the store's localized price string, not a coin amount, and that string
        // must not be empty.
        Assert.Equal(Purchaser.GetInsance().GetProductLocalizedPriceByID(_define.smallCoinsPackId), Text(window, "itemCostText"));
        Assert.NotEqual("", Text(window, "itemCostText"));

        // PayNextPurchase is not set here, so neither the buy nor a restore adds coins.
        window.HandleBuyButtonClick();
        ShopController.GetInstance().RestorePurchases();
        Assert.Equal(100, Coins());
    }

    [Fact]
    public void APaidBundleGrantsAllItsPartsOnceAfterTheMapWasLoadedAgain()
    {
        MapPlay.StartMap(Launch.NewDataFolder());
        // Loading the map a second time and waiting one second checks that purchases still work
        // after a reload.
        Host.LoadScene("map");
        Host.RunFor(1);
        Info.money = Base64Xor.Encode("0");
        Info.playerBalls[BallType.GOLD] = Base64Xor.Encode("0");
        Info.lureCount = Base64Xor.Encode("0");

        Purchaser.PayNextPurchase = true;
        // Starting from zero, the bundle gives 500 coins, 5 gold balls and 2 lures, each counted
        // exactly once.
        OpenItem(21).HandleBuyButtonClick();
        Assert.Equal(500, Coins());
        Assert.Equal(5, Decode.ToInt(Info.playerBalls[BallType.GOLD]));
        Assert.Equal(2, Decode.ToInt(Info.lureCount));
    }

    [Fact]
    public void PaidNoAdsTurnsAdsOffSavesItReloadsAndHidesTheAdButtons()
    {
        MapPlay.StartMap(Launch.NewDataFolder());
        StaticData.availableAd = true;
        Purchaser.PayNextPurchase = true;
        OpenItem(25).HandleBuyButtonClick();
        // One frame later the purchase has switched to the preloading scene.
        Host.RunFrames(1);
        Assert.Equal("preloading", SceneManager.GetActiveScene().name);
        Assert.False(StaticData.availableAd);
        Assert.Equal(0, PlayerPrefs.GetInt(_define.advInitKey));
        var adButton = new GameObject("adButton");
        // A new AdvertiseButton turns its own object off while ads are unavailable.
        adButton.AddComponent<AdvertiseButton>();
        Assert.False(adButton.activeSelf);
        // Set back so that later tests start with ads available.
        StaticData.availableAd = true;
    }

    [Fact]
    public void FreeCoinsForAVideoOnTheMapOrInTheShopComeOnceThenTheCooldownWindowUntilItHasPassed()
    {
        MapPlay.StartMap(Launch.NewDataFolder());
        Dordevel.Dordevel.VideoAvailable = true;
        Info.money = Base64Xor.Encode("100");
        StaticData.isAdvWindowShowed = false;
        StaticData.gameInfo.freeMoneyTick = 0;
        var ui = UIController.GetInstance();

        // The first click only shows an alert. The coins come when its OK is pressed, and then the
        // label starts with the available-time text.
        ui.OnFreeMoneyClick();
        Assert.Equal(100, Coins());
        GameObject.Find("alertWindow").GetComponent<AlertDialog>().OnOkClick();
        Assert.Equal(100 + _define.freeMoneyReward, Coins());
        Assert.StartsWith(Localizator.GetTextValue(_define.availableTimeLabel), Text(FreeCoinsPlayerUI.GetInstance(), "freeCoinsText"));

        // Within the cooldown, both the map button and shop slot 10 open the not-available window
        // and grant nothing.
        ui.OnFreeMoneyClick();
        Assert.NotNull(GameObject.Find("freeMoneyNotAvailableWindow"));
        Assert.Equal(100 + _define.freeMoneyReward, Coins());
        GameObject.Find("freeMoneyNotAvailableWindow").GetComponent<AlertDialog>().OnOkClick();
        OpenItem(10).HandleBuyButtonClick();
        Assert.NotNull(GameObject.Find("freeMoneyNotAvailableWindow"));
        Assert.Equal(100 + _define.freeMoneyReward, Coins());

        // The cooldown has passed: no explaining alert any more.
        StaticData.gameInfo.freeMoneyTick -= 600;
        ui.OnFreeMoneyClick();
        Assert.Equal(100 + 2 * _define.freeMoneyReward, Coins());

        // The shop's free-coins slot plays the same video once the cooldown has passed.
        StaticData.gameInfo.freeMoneyTick -= 600;
        OpenItem(10).HandleBuyButtonClick();
        Assert.Equal(100 + 3 * _define.freeMoneyReward, Coins());
    }
}
