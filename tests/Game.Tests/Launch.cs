/*
 * Helpers for tests that need a fresh process. NewDataFolder makes an empty, uniquely named temp
 * folder. Example runs Example.dll for a given number of seconds on a folder and returns its
 * standard output. Prefs reads the PlayerPrefs.json file that the run leaves in that folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Launches the game as the README does, in a process of its own (StaticData lives once a process).
public static class Launch
{
    public static string NewDataFolder()
    {
        var dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static string Example(string dataFolder, float seconds)
    {
        // The seconds use the invariant culture so a comma decimal separator never reaches the
        // argument, and the folder is quoted for paths with spaces.
        var psi = new ProcessStartInfo("dotnet", "Example.dll " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture) + " \"" + dataFolder + "\"")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardOutput = true,
        };
        using (var p = Process.Start(psi))
        {
            // Reading all output before WaitForExit keeps the child from blocking on a full pipe.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            return output;
        }
    }

    public static JObject Prefs(string dataFolder)
    {
        return JObject.Parse(File.ReadAllText(Path.Combine(dataFolder, "PlayerPrefs.json")));
    }
}
