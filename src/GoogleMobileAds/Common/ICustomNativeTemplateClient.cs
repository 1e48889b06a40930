namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;
  using System.Collections.Generic;

  // Represents a client for a custom native template ad.
  public interface ICustomNativeTemplateClient {
    string GetTemplateId();
    /// <summary>
    /// Returns raw image bytes for an asset key, not a decoded texture.
    /// </summary>
    byte[] GetImageByteArray(string key);
    List<string> GetAvailableAssetNames();
    string GetText(string key);
    void PerformClick(string assetName);
    void RecordImpression();
  };
}
