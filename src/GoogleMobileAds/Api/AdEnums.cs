namespace GoogleMobileAds.Api {
  /// <summary>
  /// Position of native ad.
  /// </summary>
  public enum AdPosition {
    Top,
    Bottom,
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
    Center
  }

  /// <summary>
  /// The values 0, 1 and 2 are explicit, so they stay fixed if members are reordered.
  /// </summary>
  public enum Gender {
    Unknown = 0,
    Male = 1,
    Female = 2
  }
}
