/*
 * Sets up the game-over screen once on load. It loads an interstitial ad, and if the saved "score"
 * beats the saved "highscore" it promotes it, plays the particles and shows a message, then writes
 * both values to the labels. A "plays" counter kept in PlayerPrefs decides whether the ad is
 * shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class goScore : MonoBehaviour
{
    public float currentScore;
    public float highscore;

    public string gameId = "YOUR_AD_UNIT_ID";
    // Start is called before the first frame update
    void Start()
    {
        InterstitialAd interstitial = new InterstitialAd(gameId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        // PlayerPrefs.GetFloat returns 0 for a missing key, so a first run reads a score and
        // highscore of 0 and finds no new record.
        currentScore = PlayerPrefs.GetFloat("score");
        highscore = PlayerPrefs.GetFloat("highscore");
        if (currentScore > highscore)
        {
            highscore = currentScore;
            PlayerPrefs.SetFloat("highscore", highscore);
            PlayerPrefs.SetFloat("DeviceID", highscore * 88);
            GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
            GameObject.Find("MSG").GetComponent<Text>().text = "NEW HIGHSCORE";
        }
        GameObject.Find("Score").GetComponent<Text>().text = currentScore.ToString();
        GameObject.Find("Highscore").GetComponent<Text>().text = "Highscore: " + highscore.ToString();

        int plays;
        if (PlayerPrefs.HasKey("plays"))
        {
            plays = PlayerPrefs.GetInt("plays");
        } else
        {
            // With no saved counter it starts at 7, so the increment reaches 8 and the first game
            // over shows the ad; after that it resets to 0 and the ad shows on every eighth visit.
            plays = 7;
            PlayerPrefs.SetInt("plays", plays);
        }
        plays++;
        if (plays >= 8)
        {
            // Shows the ad once it reports loaded; the count starts again.
            interstitial.OnAdLoaded += (sender, args) => interstitial.Show();
            plays = 0;
        }
        PlayerPrefs.SetInt("plays", plays);

    }
}
