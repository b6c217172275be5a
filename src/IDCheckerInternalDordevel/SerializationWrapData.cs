namespace IDCheckerInternalDordevel {
  /// <summary>
  /// One platform of the stored copy, with the registry's key names.
  /// </summary>
  [System.Serializable]
  public class SerializationWrapData {
    public string   bundle;
    public string   platformName;
    public string[] admobUnits;
    public string   wazzappAdsToken;
    public string   flurryId;
    public string   unityAdsUnits;
  }
}
