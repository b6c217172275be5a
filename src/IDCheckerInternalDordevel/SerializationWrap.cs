/*
 * Mirrors a registry record as a serializable ScriptableObject, so it can be saved as an editor
 * asset and loaded back through Resources. Deserialize rebuilds a TokenInformation from these
 * fields, turning each data entry into a TokenData with its five token slots filled.
 * WriteToLocalTokenStorage saves this object under Assets/Resources at
 * DordevelIDChecker.LocalTokenStoragePath. ReadFromLocalStorage loads it from that same path.
 */
using System.Collections.Generic;
using UnityEngine;
using Dordevel.IDChecker;

namespace IDCheckerInternalDordevel {
  [System.Serializable]
  public class SerializationWrap : ScriptableObject {
    public SerializationWrapID _id;

    public bool     isCompleted;
    public string   applicationName;
    public string   amplitudeId;
    public List<SerializationWrapData> data;

    public TokenInformation Deserialize() {
      // A null data list yields null rather than an empty TokenInformation.
      if (data==null) {
        return null;
      }

      var result = new TokenInformation();
      result.Id              = _id.oid;
      result.IsCompleted     = isCompleted;
      result.ApplicationName = applicationName;
      result.AmplitudeID     = amplitudeId;
      result.Data            = new List<TokenData>();

      foreach (var serializationData in data) {
        var tokenData = new TokenData {
          Bundle = serializationData.bundle,
          PlatformName = serializationData.platformName,
          AdMob = serializationData.admobUnits
        };
        // Unlike the JSON constructor, these values are not trimmed. admobUnits must hold at least
        // two entries, or the indexing below throws.
        tokenData.Tokens[TokenType.DordeVel]              = serializationData.wazzappAdsToken;
        tokenData.Tokens[TokenType.Flurry]                = serializationData.flurryId;
        tokenData.Tokens[TokenType.Unity]                 = serializationData.unityAdsUnits;
        tokenData.Tokens[TokenType.AdMob_Banner]          = serializationData.admobUnits[0];
        tokenData.Tokens[TokenType.AdMob_Interstitial]    = serializationData.admobUnits[1];

        result.Data.Add(tokenData);
        // The object initializer leaves PlatformType at Unknown, so this call must follow the
        // PlatformName assignment.
        tokenData.DeterminePlatform();
      }

      return result;
    }

    public void WriteToLocalTokenStorage() {
      // Uses the editor-only AssetDatabase API, so this runs only inside the Unity editor.
      UnityEditor.AssetDatabase.CreateAsset(this, "Assets/Resources/" + DordevelIDChecker.LocalTokenStoragePath + ".asset");
    }

    public static SerializationWrap ReadFromLocalStorage() {
      return Resources.Load(DordevelIDChecker.LocalTokenStoragePath) as SerializationWrap;
    }
  }
}
