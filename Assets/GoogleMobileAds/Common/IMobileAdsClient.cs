namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Shared calls that each platform's ads plugin implements; Initialize takes the app ID.
    /// </summary>
    public interface IMobileAdsClient
    {
        // Starts the initialization process for mobilel ads.
        void Initialize(string appId);

        // Sets the global app volume.
        void SetApplicationVolume(float volume);

        // Sets the global apps mute state.
        void SetApplicationMuted(bool muted);

        // Sets iOS app behavior on pause.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
