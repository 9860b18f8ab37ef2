// Stand-in for the Google Mobile Ads plug-in, an ad service that is not rebuilt: only the members that
// src/ calls. An interstitial is loaded at once unless noFill says the network has none; shows are counted.
namespace GoogleMobileAds.Api;

public class AdRequest
{
    public class Builder
    {
        public AdRequest Build() => new AdRequest();
    }
}

public class InterstitialAd
{
    public static bool noFill;
    public static int shown;
    bool loaded;

    public InterstitialAd(string adUnitId)
    {
    }

    public void LoadAd(AdRequest request) => loaded = !noFill;
    public bool IsLoaded() => loaded;
    public void Show() => shown++;
}
