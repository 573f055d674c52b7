using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines AdLoader client interface. This interface will expose methods to
    // allows us to load ads and allow callbacks between C# code and platform
    // specific mediation plugins.
    public interface IAdLoaderClient
    {
        // Occurs when an ad loader fails to receive native ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when the ad loader receives custom native ad template.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Calls the client to load the ad.
        void LoadAd(AdRequest request);
    }
}
