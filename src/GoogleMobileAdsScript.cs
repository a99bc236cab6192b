using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads and shows the interstitial ads that the menus, the loading screen and the levels ask for.
/// </summary>
public class GoogleMobileAdsScript : MonoBehaviour
{
    public static GoogleMobileAdsScript Instance;
    public string interstitialAdID;

    private InterstitialAd interstitial;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Loaded up front, so the first ShowInterstitial of the scene has an ad to show.
        RequestInterstitial();
    }

    public void RequestInterstitial()
    {
        this.interstitial = new InterstitialAd(interstitialAdID);
        this.interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
    }
}
