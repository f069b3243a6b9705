using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines the set of platform-specific functions to initialize
    /// Google Mobile Ads.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initializes the Google Mobile Ads SDK.
        /// </summary>
        /// <param name="appId">AdMob app ID.</param>
        void Initialize(string appId);

        /// <summary>
        /// Sets the application's volume relative to other audio sources.
        /// </summary>
        /// <param name="volume">Volume ranges from 0.0f (silent) to 1.0f
        /// (full volume).</param>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Mutes the application when set to true.
        /// </summary>
        /// <param name="muted">If muted set to <c>true</c>, otherwise <c>false</c>.</param>
        void SetApplicationMuted(bool muted);

        /// <summary>
        /// Sets whether the app should be paused on background.
        /// </summary>
        /// <param name="pause">If set to <c>true</c> pause.</param>
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
