// Stand-in for the Unity engine's loading of ScriptableObject assets: Resources/<path>.asset beside the program, a
// JSON data file of the asset's serialized fields whose "m_Script" names its class, as the engine's .asset file does.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    internal static class ScriptableObjectData
    {
        // The asset at the path, or null when there is no data file.
        internal static ScriptableObject Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".asset");
            if (!File.Exists(file))
                return null;
            JObject data = JObject.Parse(File.ReadAllText(file));
            string script = (string)data["m_Script"];
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(script)).First(t => t != null);
            var asset = (ScriptableObject)Activator.CreateInstance(type, true);
            asset.name = Path.GetFileName(path);
            JsonConvert.PopulateObject(data.ToString(), asset);
            return asset;
        }
    }
}
