namespace GoogleMobileAds.Common {
  using System.Collections.Generic;
  using GoogleMobileAds.Api;

  // This interface provides communication from the Unity plugin to the native NativeCustomTemplateAd.
  public interface ICustomNativeTemplateClient {
    
    // Returns this CustomNativeAd's template ID.
    string GetTemplateId();

    // Returns the asset corresponding to the given key as a byte array, provided that the asset
    // is an image. Returns null if there is no such asset or if the asset is not an image.
    byte[] GetImageByteArray(string key);

    // Returns a list of all asset keys in this CustomNativeAd.
    List<string> GetAvailableAssetNames();

    // Returns the string asset corresponding to the given key. Returns null if no such asset exists.
    string GetText(string key);

    // Performs the click action associated with the asset with the given key.
    void PerformClick(string assetName);

    // Records an impression with Google Mobile Ads SDK.
    void RecordImpression();
  }
}
