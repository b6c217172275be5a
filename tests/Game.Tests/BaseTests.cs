/*
 * Three separate checks of shared game helpers: the localizer's lookup in each active language,
 * the round trip of an encoded count, and a TextTimer driven by the host's simulated loop until it
 * raises TimeOut.
 */
using UnityEngine;
using Xunit;

public class BaseTests
{
    [Fact]
    public void LocalizatorGivesTheActiveLanguagesTextAndEmptyForUnknownKeys()
    {
        Localizator.activeLanguage = Language.EN;
        Assert.Equal("PLAY", Localizator.GetTextValue("play"));
        Localizator.activeLanguage = Language.RU;
        Assert.Equal("ИГРАТЬ", Localizator.GetTextValue("play"));
        Assert.Equal("", Localizator.GetTextValue("no_such_key"));
        // Localizator.activeLanguage is static and lives on in the process, so it is set back to
        // English for the tests that run later.
        Localizator.activeLanguage = Language.EN;
    }

    [Fact]
    public void EncodedCountsDecodeBack()
    {
        string encoded = Base64Xor.Encode("1234");
        Assert.NotEqual("1234", encoded);
        Assert.Equal(1234, Decode.ToInt(encoded));
    }

    [Fact]
    public void TextTimerCountsDownUnderTheLoopAndRaisesTimeOut()
    {
        Host.Reset(Launch.NewDataFolder());
        Host.RegisterScene("timer", () => new GameObject("Timer").AddComponent<TextTimer>());
        Host.LoadScene("timer");
        var timer = Object.FindObjectOfType<TextTimer>();
        bool timedOut = false;
        timer.TimeOut += () => timedOut = true;
        timer.Run();
        // The two steps add up to timeForAdBalls - 0.5 seconds of simulated time. The test expects
        // the timer still running after the first step, and timed out with its object inactive
        // after the second.
        Host.RunFor(_define.timeForAdBalls - 1.5f);
        Assert.True(timer.IsWork());
        Assert.False(timedOut);
        Host.RunFor(1f);
        Assert.True(timedOut);
        Assert.False(timer.gameObject.activeSelf);
    }
}
