/*
 * Holds one platform's registry entry: a bundle, a platform name, two AdMob unit slots and five
 * token strings keyed by TokenType. The dictionary constructor reads an object parsed from JSON,
 * trims spaces from its values and derives PlatformType from PlatformName. The parameterless
 * constructor leaves every field for the caller to fill. SerializationWrap uses it that way and
 * then calls DeterminePlatform.
 */
using System.Collections.Generic;
using System.Linq;
using Dordevel.IDChecker;

namespace IDCheckerInternalDordevel {
  public class TokenData {
    public string   Bundle;
    public Platform PlatformType { get; private set; }

    public string PlatformName;
    public string[] AdMob = new string[2] { "", "" };

    public Dictionary<TokenType, string> Tokens = new Dictionary<TokenType, string>();


    public TokenData(object data) {
      // data must be a Dictionary<string, object> containing every key read below. Otherwise the
      // cast gives null or a key lookup throws.
      var d = data as Dictionary<string, object>;

      Bundle       = d["bundle"].ToString().Trim(' ');
      PlatformName = d["platformName"].ToString().Trim(' ');
      // OfType drops non-string entries. For example, a list [123, "x"] yields only "x", which
      // goes into AdMob[0].
      var adMobs = (d["admobUnits"] as List<object>).OfType<string>().ToArray();
      // Fewer than two ad units leave the other AdMob slots empty.
      if (adMobs.Length >= 1) {
        AdMob[0] = adMobs[0];
      }
      if (adMobs.Length >= 2) {
        AdMob[1] = adMobs[1];
      }

      Tokens.Add(TokenType.DordeVel,              d["wazzappAdsToken"].ToString().Trim(' '));
      Tokens.Add(TokenType.Flurry,                d["flurryId"].ToString().Trim(' '));
      Tokens.Add(TokenType.Unity,                 d["unityAdsUnits"].ToString().Trim(' '));
      Tokens.Add(TokenType.AdMob_Banner,          AdMob[0].Trim(' '));
      // The AdMob array keeps the untrimmed strings; only the copies stored in Tokens are trimmed.
      Tokens.Add(TokenType.AdMob_Interstitial,    AdMob[1].Trim(' '));

      DeterminePlatform();
    }

    public TokenData() {
    }

    public enum Platform {
      Unknown, GooglePlay, AppStore, Amazon
    }

    public void DeterminePlatform() {
      // Matching is exact and case-sensitive, so "GP" or " gp" gives Unknown.
      switch (PlatformName) {
        case "gp":
          PlatformType = Platform.GooglePlay;
          break;
        case "ios":
          PlatformType = Platform.AppStore;
          break;
        case "amaz":
          PlatformType = Platform.Amazon;
          break;
        default:
          PlatformType = Platform.Unknown;
          break;
      }
    }
    /// <summary>
    /// True for GooglePlay entries only, whatever platform the code runs on.
    /// </summary>
    public bool IsCurrentPlatform {
      get {
        var isCurrent = false;

        if (PlatformType == Platform.GooglePlay) {
          isCurrent = true;
        }

        return isCurrent;
      }
    }
    public string PlatformNameFull {
      get { return PlatformType.ToString(); }
    }
  }
}
