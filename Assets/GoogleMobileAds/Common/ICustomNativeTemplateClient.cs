using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Defines the interface for a native custom template.
    public interface ICustomNativeTemplateClient
    {
        // Returns the ID of the template.
        string GetTemplateId();

        // Returns a byte array of an image asset corresponding to a given key.
        byte[] GetImageByteArray(string key);

        // Returns the available asset names of the underlying template ad.
        List<string> GetAvailableAssetNames();

        // Returns a string asset corresponding to a given key.
        string GetText(string key);

        // Perfroms the click action corresponding to a asset name.
        void PerformClick(string assetName);

        // Records an impression to AdManager.
        void RecordImpression();
    }
}
