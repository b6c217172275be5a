namespace Dordevel.IDChecker {
  public static class DordevelIDChecker {
    /// <summary>
    /// Resources path (no extension) of the stored copy that SerializationWrap.ReadFromLocalStorage loads.
    /// </summary>
    public const string LocalTokenStoragePath = "Dordevel/DordevelIDTokens";
  }
}
