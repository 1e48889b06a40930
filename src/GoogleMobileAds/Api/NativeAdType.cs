namespace GoogleMobileAds.Api {
  /// <summary>
  /// Defines the candidates of allowing ad types for returned native ads. The unified
  /// native ad format is always allowed.
  /// </summary>
  public enum NativeAdType {
    /// <summary>
    /// The only member, so it is also the default value 0.
    /// </summary>
    CustomTemplate
  }
}
