/*
 * Launches the game twice on one data folder. It checks that the first log shows the splash timer
 * with no load errors, and that the saved session count goes from 2 to 3.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void LaunchesGoFromTheSplashToTheMapAndTheSecondLoadsTheFirstsSave()
    {
        var data = Launch.NewDataFolder();
        string first = Launch.Example(data, 10);
        Assert.Contains("time " + _define.splashScreenTimer, first);
        Assert.DoesNotContain("couldn't be loaded", first);
        Assert.DoesNotContain("Exception", first);
        Assert.Equal(2, (int)Launch.Prefs(data)["Ints"][_define.totalSessionCount]);

        Launch.Example(data, 10);
        Assert.Equal(3, (int)Launch.Prefs(data)["Ints"][_define.totalSessionCount]);
    }
}
