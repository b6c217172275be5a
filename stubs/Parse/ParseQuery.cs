// Stands in for the Parse SDK (cloud data server): ParseQuery, run against the local store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse
{
    public class ParseQuery<T> where T : ParseObject
    {
        private readonly string className;
        private readonly List<Func<ParseObject, bool>> conditions;

        internal ParseQuery(string className, List<Func<ParseObject, bool>> conditions)
        {
            this.className = className;
            this.conditions = conditions;
        }

        public ParseQuery<T> WhereEqualTo(string key, object value)
        {
            return Where(o => o.Fields.ContainsKey(key) && JToken.DeepEquals(o.Fields[key], JToken.FromObject(value)));
        }

        public ParseQuery<T> WhereGreaterThanOrEqualTo(string key, object value)
        {
            // Only numeric fields can be compared here, because a string or date field makes the
            // double cast throw; Parse itself can also order dates.
            return Where(o => o.Fields.ContainsKey(key) && (double)o.Fields[key] >= Convert.ToDouble(value));
        }

        public ParseQuery<T> WhereLessThanOrEqualTo(string key, object value)
        {
            return Where(o => o.Fields.ContainsKey(key) && (double)o.Fields[key] <= Convert.ToDouble(value));
        }

        public Task<IEnumerable<T>> FindAsync()
        {
            return Task.FromResult(Find().Cast<T>());
        }

        public Task<int> CountAsync()
        {
            return Task.FromResult(Find().Count());
        }

        private ParseQuery<T> Where(Func<ParseObject, bool> condition)
        {
            return new ParseQuery<T>(className, conditions.Concat(new[] { condition }).ToList());
        }

        private List<ParseObject> Find()
        {
            // Every matching row is returned, whereas a Parse query gives at most 100 results
            // unless a limit is set.
            return LocalStore.Load(className).Where(o => conditions.All(c => c(o))).ToList();
        }
    }
}
