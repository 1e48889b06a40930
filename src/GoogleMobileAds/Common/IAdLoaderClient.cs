namespace GoogleMobileAds.Common {
  using System;
  using GoogleMobileAds.Api;

  // Interface for using AdLoader. For each platform there should be an implementation of this
  // interface that adheres to the platform's AdLoader class.
  public interface IAdLoaderClient {
    /// <summary>
    /// LoadAd returns void, so its outcome arrives only through these two events.
    /// </summary>
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    void LoadAd(AdRequest request);
  }
}
