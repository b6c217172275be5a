// Stands in for the Parse server: its rows, one list per class, kept in a JSON file in Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Parse
{
    internal static class LocalStore
    {
        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "parse_store.json"); }
        }

        private static Dictionary<string, List<Dictionary<string, JToken>>> Read()
        {
            if (!File.Exists(FilePath))
            {
                return new Dictionary<string, List<Dictionary<string, JToken>>>();
            }
            return JsonConvert.DeserializeObject<Dictionary<string, List<Dictionary<string, JToken>>>>(File.ReadAllText(FilePath));
        }

        internal static List<ParseObject> Load(string className)
        {
            var rows = Read();
            if (!rows.ContainsKey(className))
            {
                return new List<ParseObject>();
            }
            return rows[className].Select(row =>
            {
                var o = ParseObject.CreateWithoutData(className, (string)row["objectId"]);
                foreach (var field in row.Where(f => f.Key != "objectId"))
                {
                    o.Fields[field.Key] = field.Value;
                }
                return o;
            }).ToList();
        }

        internal static void Save(ParseObject o)
        {
            var rows = Read();
            if (!rows.ContainsKey(o.ClassName))
            {
                rows[o.ClassName] = new List<Dictionary<string, JToken>>();
            }
            var row = o.ObjectId == null ? null : rows[o.ClassName].FirstOrDefault(r => (string)r["objectId"] == o.ObjectId);
            if (row == null)
            {
                o.ObjectId = o.ObjectId ?? Guid.NewGuid().ToString("N").Substring(0, 10);
                row = new Dictionary<string, JToken> { { "objectId", o.ObjectId } };
                rows[o.ClassName].Add(row);
            }
            foreach (var field in o.Fields)
            {
                row[field.Key] = field.Value;
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(rows, Formatting.Indented));
        }
    }
}
