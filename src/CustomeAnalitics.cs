/*
 * Sends the game's own events through Analytics.LogEvent, each method putting its arguments into a
 * dictionary of one or two named parameters; FishUsed sends its event with no parameters. The
 * event and parameter names are string literals written here, not _define constants.
 */
using System.Collections.Generic;

/// <summary>
/// The game's own analytics events: tutorial steps, rewarded videos and catches, each logged once
/// through Analytics.
/// </summary>
public static class CustomeAnalitics
{
    public static void Tutorial(string step)
    {
        Analytics.LogEvent("tutorial", new Dictionary<string, object>() { { "step", step } });
    }

    public static void CharacterChoice(string sex)
    {
        Analytics.LogEvent("character_choice", new Dictionary<string, object>() { { "sex", sex } });
    }

    public static void AdRequest(RewardType type)
    {
        // The reward goes out as the enum member's name, so renaming a RewardType member changes
        // the value logged for it.
        Analytics.LogEvent("ad_request", new Dictionary<string, object>() { { "reward", type.ToString() } });
    }

    public static void AdShow(RewardType type)
    {
        Analytics.LogEvent("ad_show", new Dictionary<string, object>() { { "reward", type.ToString() } });
    }

    public static void CatCatch(int throwCount, int seconds)
    {
        // Both values are sent as ints, under "throws" and "seconds".
        Analytics.LogEvent("cat_catch", new Dictionary<string, object>() { { "throws", throwCount }, { "seconds", seconds } });
    }

    public static void CatNotCatch(int throwCount)
    {
        Analytics.LogEvent("cat_not_catch", new Dictionary<string, object>() { { "throws", throwCount } });
    }

    public static void TutorialCatch(int throwCount)
    {
        Analytics.LogEvent("tutorial_catch", new Dictionary<string, object>() { { "throws", throwCount } });
    }

    public static void FishUsed()
    {
        Analytics.LogEvent("fish_used");
    }
}
