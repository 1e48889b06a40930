namespace GoogleMobileAds.Common {

  // Interface for setting global app settings. For each platform supported there should be an
  // implementation of this interface.
  public interface IMobileAdsClient {
    /// <summary>
    /// Takes the app id. The volume and mute settings below apply app-wide, not per ad.
    /// </summary>
    void Initialize(string appId);

    // Set global app volume
    void SetApplicationVolume(float volume);

    // Mute the app
    void SetApplicationMuted(bool muted);

    // Pause app when user enters background
    void SetiOSAppPauseOnBackground(bool pause);
  }
}
