// The host: plays the engine's part. Sets the data folder and the device, registers the scenes and
// prefabs, loads the start scene and runs frames until the game quits or the given span has passed.
// Usage: dotnet run --project example [seconds of game time = 60] [data folder = ./savedata]
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 60f;
        Start(args.Length > 1 ? args[1] : "savedata");
        Host.RunFor(seconds);
        if (!Host.IsQuitting)
            Host.Quit();
    }

    // Everything up to the first frame: data folder, device, scenes, the start scene.
    public static void Start(string dataFolder)
    {
        Host.Reset(Path.GetFullPath(dataFolder));
        Application.systemLanguage = SystemLanguage.English;
        Device.internetOn = true;
        Device.SetLocation(55.7558f, 37.6173f, 5f);
        Scenes.Register();
        Host.LoadScene("preloading");
    }
}
