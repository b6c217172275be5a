// Stands in for the Parse SDK (cloud data server): ParseObject, kept in a local store instead of the server.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse
{
    public class ParseObject
    {
        internal readonly string ClassName;
        internal readonly Dictionary<string, JToken> Fields = new Dictionary<string, JToken>();

        public ParseObject(string className)
        {
            ClassName = className;
        }

        public string ObjectId { get; internal set; }

        public object this[string key]
        {
            set { Fields[key] = JToken.FromObject(value); }
        }

        public T Get<T>(string key)
        {
            return Fields[key].ToObject<T>();
        }

        public static ParseObject CreateWithoutData(string className, string objectId)
        {
            return new ParseObject(className) { ObjectId = objectId };
        }

        public static ParseQuery<ParseObject> GetQuery(string className)
        {
            return new ParseQuery<ParseObject>(className, new List<Func<ParseObject, bool>>());
        }

        /// <summary>
        /// Stores the set fields, over those of a row with the same ObjectId; a new object gets its ObjectId here.
        /// </summary>
        public Task SaveAsync()
        {
            LocalStore.Save(this);
            return Task.CompletedTask;
        }
    }
}
