// Stand-in for the Unity editor's AssetDatabase: an asset saved under the project's Assets/ folder is
// written beside the program as the JSON data file of its fields that Resources.Load reads back.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEditor
{
    public static class AssetDatabase
    {
        // path: "Assets/<folder>/<name>.asset", replacing what is there.
        public static void CreateAsset(UnityEngine.Object asset, string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, path.Substring("Assets/".Length));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            JObject data = JObject.FromObject(asset);
            data.AddFirst(new JProperty("m_Script", asset.GetType().FullName));
            File.WriteAllText(file, data.ToString());
        }
    }
}
