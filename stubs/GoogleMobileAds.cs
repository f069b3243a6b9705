// Stand-in for Google's mobile ads service: an ad loads at once, showing it prints that it was
// shown, and a rewarded video that is shown pays its reward.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs { }

    public class InterstitialAd
    {
        private bool loaded;

        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("ads: interstitial shown");
        }
    }

    public class RewardedAd
    {
        private bool loaded;
        public event EventHandler<Reward> OnUserEarnedReward;

        public RewardedAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("ads: rewarded video shown");
            OnUserEarnedReward?.Invoke(this, new Reward());
        }
    }
}
