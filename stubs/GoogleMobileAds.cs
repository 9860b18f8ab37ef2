// Stand-in for the Google Mobile Ads plug-in, an ad service that is not rebuilt: only the members that
// src/ calls. An interstitial loads on the next frame unless noFill says the network has none; shows are counted.
using System;
using UnityEngine;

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
    public event EventHandler<EventArgs> OnAdLoaded;

    public InterstitialAd(string adUnitId)
    {
    }

    public void LoadAd(AdRequest request) => Engine.later += noFill ? null : () => OnAdLoaded?.Invoke(this, EventArgs.Empty);
    public void Show() => shown++;
}
