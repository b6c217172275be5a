/*
 * Tests the menu scene. OpenMenu starts the game in this process, registers empty scenes under the
 * names Play can load, waits out the splash and loads Menu. The tests then check Play's device
 * checks, the sound switch saved to PlayerPrefs and read back by a relaunch, the cross-promotion
 * button and the free-coins video cooldown. They also cover the permission callback and the two
 * ways the menu quits. Device flags, Host.OpenedUrls and Host.IsQuitting are set and read in place
 * of a real device.
 */
using Dordevel;
using Menu;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    // Starts the game, passes the splash and opens the menu. The scenes that come after it are blank
    // here: the tests check only which one is loaded.
    static MenuViewController OpenMenu(string data)
    {
        Program.Start(data);
        foreach (string scene in new[] { "map", "Map", "tutorialScene" })
            Host.RegisterScene(scene, () => { });
        // Five seconds of frames carry the game past the splash before Menu is loaded by hand.
        Host.RunFor(5);
        Host.LoadScene("Menu");
        Host.RunFrames(1);
        return MenuViewController.GetInstance();
    }

    [Fact]
    public void PlayAsksForWhatTheDeviceLacksAndThenLoadsTheMapOrTheTutorial()
    {
        var view = OpenMenu(Launch.NewDataFolder());
        StaticData.tutorial = false;

        Device.gpsPresent = false;
        view.OnPlayButttonClick();
        GameObject.Find("noGPSWindow").GetComponent<AlertDialog>().OnOkClick();
        // With no GPS hardware, confirming the window opens exactly one URL, a store details page.
        Assert.StartsWith("market://details?id=", Assert.Single(Host.OpenedUrls));

        Device.gpsPresent = true;
        Device.gpsEnabled = false;
        view.OnPlayButttonClick();
        Host.RunFrames(1);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        // With GPS present but off, the menu stays and the not-connection window shows the text
        // localized under notAvailableGPS plus the Android code.
        Assert.Equal(Localizator.GetTextValue(_define.notAvailableGPS + _define.androidCode),
            GameObject.Find("notConnectionWindow").GetComponentInChildren<LocalizedText>().text);

        Device.gpsEnabled = true;
        view.OnPlayButttonClick();
        Host.RunFrames(1);
        // Once both flags are on and the tutorial is done, Play loads Map.
        Assert.Equal("Map", SceneManager.GetActiveScene().name);

        StaticData.tutorial = true;
        Host.LoadScene("Menu");
        // The controller is fetched again after the reload, and with the tutorial flag set Play
        // loads tutorialScene.
        MenuViewController.GetInstance().OnPlayButttonClick();
        Host.RunFrames(1);
        Assert.Equal("tutorialScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheSoundSwitchIsSavedAndTheNextLaunchStartsFromIt()
    {
        string data = Launch.NewDataFolder();
        // Sound starts at 1 so that one click of the switch turns it to 0.
        StaticData.Sound = 1;
        OpenMenu(data);
        Object.FindObjectOfType<SwitchButton>().onClick.Invoke();
        Host.Quit();
        // After Quit, PlayerPrefs.json holds the value under Floats.
        Assert.Equal(0f, (float)Launch.Prefs(data)["Floats"][_define.soundKey]);

        Launch.Example(data, 10);
        // A separate process started on the same folder must keep 0 rather than reset it.
        Assert.Equal(0f, (float)Launch.Prefs(data)["Floats"][_define.soundKey]);
    }

    [Fact]
    public void TheMenuShowsTheCrossPromotionButtonWithItsTexture()
    {
        OpenMenu(Launch.NewDataFolder());
        var button = Object.FindObjectOfType<DordevelAdButton>();
        // The Image material must use the same texture object that seeAlsoButton holds, checked by
        // reference.
        Assert.Same(DordevelAds.seeAlsoButton.Texture, button.GetComponentInChildren<Image>().material.mainTexture);

        // a second menu's button load reaches no button of the first
        button.gameObject.SetActive(false);
        Host.LoadScene("Menu");
        Host.RunFrames(1);
        // The hidden button of the first menu stays inactive after a second Menu loads.
        Assert.False(button.gameObject.activeSelf);
    }

    [Fact]
    public void TheVideoInTheMenuGivesTheFreeCoinsOnceACooldownAndShowsIt()
    {
        var view = OpenMenu(Launch.NewDataFolder());
        Player.Instance.GetInfo().money = Base64Xor.Encode("100");
        StaticData.gameInfo.freeMoneyTick = 0;
        // A freeMoneyTick of 0 and VideoAvailable set to true make the reward claimable at once.
        Dordevel.Dordevel.VideoAvailable = true;
        view.OnWatchVideoButtonClick();
        // One click credits freeMoneyReward at once, so 100 becomes 100 plus the reward, and the
        // label switches to the inactive text.
        Assert.Equal(100 + _define.freeMoneyReward, Decode.ToInt(Player.Instance.GetInfo().money));
        Assert.False(FreeCoinsController.GetInstance().IsAvailable());
        Assert.StartsWith(Localizator.GetTextValue(_define.menuWatchAdButtonInactive),
            GameObject.Find("menuFreeCoinsText").GetComponent<Text>().text);

        view.OnWatchVideoButtonClick();
        Assert.Equal(100 + _define.freeMoneyReward, Decode.ToInt(Player.Instance.GetInfo().money));
        // A second click during the cooldown pays nothing; moving freeMoneyTick back 600 seconds
        // ends the cooldown, and the next click pays a second reward.
        StaticData.gameInfo.freeMoneyTick -= 600;
        view.OnWatchVideoButtonClick();
        Assert.Equal(100 + 2 * _define.freeMoneyReward, Decode.ToInt(Player.Instance.GetInfo().money));
    }

    [Fact]
    public void AnAskedPermissionIsGrantedThroughTheCallback()
    {
        Host.Reset(Launch.NewDataFolder());
        string granted = null;
        // The handler records the permission name it receives.
        PermissionsChecker.Instance.OnPermissionGranted += permission => granted = permission;
        new GameObject("CheckP").AddComponent<CheckP>().Check();
        // CheckP.Check asks for external storage write access; the grant arrives through the
        // callback and CheckPermission then reports it as held.
        Assert.Equal("android.permission.WRITE_EXTERNAL_STORAGE", granted);
        Assert.True(PermissionsChecker.Instance.CheckPermission(granted));
    }

    [Fact]
    public void TheSignatureCheckQuits()
    {
        OpenMenu(Launch.NewDataFolder());
        Assert.False(Host.IsQuitting);
        // checkSignature ends with the app quitting, which shows through Host.IsQuitting.
        MenuController.GetInstance().checkSignature();
        Assert.True(Host.IsQuitting);
    }

    [Fact]
    public void TheBackKeyInTheMenuQuits()
    {
        OpenMenu(Launch.NewDataFolder());
        // Escape serves as the back key here.
        Input.PressKey(KeyCode.Escape);
        Host.RunFrames(1);
        Assert.True(Host.IsQuitting);
    }
}
