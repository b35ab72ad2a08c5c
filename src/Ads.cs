using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Interstitial of a fight scene, requested when the scene starts and shown by the result screens.
/// </summary>
public class Ads : MonoBehaviour
{
    // Placeholder: no real ad unit id is kept in these scripts.
    public string adUnitId = "interstitial-ad-unit-placeholder";
    private InterstitialAd interstitial;

    void Start()
    {
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowAd()
    {
        if (interstitial.IsLoaded())
            interstitial.Show();
    }

    public void DestroyAd()
    {
        interstitial.Destroy();
    }
}
