namespace Dordevel.IDChecker {
  /// <summary>
  /// The five tokens kept per platform; DiffTokenData walks them by the values 1 to 5.
  /// </summary>
  public enum TokenType {
    DordeVel = 1,
    Flurry = 2,
    Unity = 3,
    AdMob_Banner = 4,
    AdMob_Interstitial = 5
  }
}
