using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace IDCheckerInternalDordevel {
  /// <summary>
  /// An app's ad and analytics IDs: the header fields and one TokenData per platform.
  /// </summary>
  public class TokenInformation {
    public string Id;
    public bool   IsCompleted;
    public string ApplicationName;
    public string AmplitudeID;
    public List<TokenData> Data;

    /// <summary>
    /// Reads the registry's document; TokenData takes each platform as a Dictionary with Lists for arrays.
    /// </summary>
    public static TokenInformation ParseJSON(string json) {
      var d = _plain(JToken.Parse(json)) as Dictionary<string, object>;

      var result = new TokenInformation();
      result.Id              = (d["_id"] as Dictionary<string, object>)["$oid"].ToString();
      result.IsCompleted     = (bool)d["isCompleted"];
      result.ApplicationName = d["applicationName"].ToString();
      result.AmplitudeID     = d["amplitudeId"].ToString();
      result.Data            = (d["data"] as List<object>).Select(data => new TokenData(data)).ToList();
      return result;
    }

    private static object _plain(JToken token) {
      switch (token.Type) {
        case JTokenType.Object:
          return ((JObject)token).Properties().ToDictionary(p => p.Name, p => _plain(p.Value));
        case JTokenType.Array:
          return token.Select(_plain).ToList();
        default:
          return ((JValue)token).Value;
      }
    }
  }
}
