/*
 * Contract for a platform ad loader. LoadAd takes a request, and the result arrives through either
 * the custom-native loaded event or the failure event.
 */
using System;

using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        void LoadAd(AdRequest request);
    }
}
