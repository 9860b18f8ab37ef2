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
        interstitial.LoadAd(request);
        // The ad shows only if it reports loaded right after the request.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
