// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): a load with an empty ad unit id never
// fills, any other load fills at once and the ad stays loaded until shown; showing prints a line, and a
// rewarded video then raises OnAdRewarded.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Reward : EventArgs
    {
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("GoogleMobileAds: interstitial " + adUnitId + " shown");
            }
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        string adUnitId;
        bool loaded;

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            loaded = !string.IsNullOrEmpty(adUnitId);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>The player watches to the end, so the reward is given.</summary>
        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("GoogleMobileAds: rewarded video " + adUnitId + " shown");
                OnAdRewarded?.Invoke(this, new Reward());
            }
        }
    }
}
