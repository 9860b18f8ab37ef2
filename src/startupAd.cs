using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class startupAd : MonoBehaviour
{
    public string gameId = "YOUR_AD_UNIT_ID";
    // Start is called before the first frame update
    void Start()
    {
        InterstitialAd interstitial = new InterstitialAd(gameId);
        AdRequest request = new AdRequest.Builder().Build();
        // The ad shows once it reports loaded, after the request.
        interstitial.OnAdLoaded += (sender, args) => interstitial.Show();
        interstitial.LoadAd(request);
    }
}
