/*
 * Picks one of six fixed colors at scene start and applies it. In "Game" it tints emission
 * materials, the goal particles and the score and time labels; in "GameOver" it tints the
 * particles and result labels. It also sets the frame rate and applies the saved dark theme. Other
 * scripts read rndColor every frame.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class randomColor : MonoBehaviour
{
    public Color rndColor;
    public int selectRnd;
    public Material mat;
    public Material stars;
    void Start()
    {
        Application.targetFrameRate = 30;
        // Random.Range with int arguments excludes the upper bound, so selectRnd is 1 to 6 and one
        // case always matches.
        selectRnd = Random.Range(1, 7);

        switch (selectRnd)
        {
            case 1:
                rndColor = new Color(175 / 255f, 110 / 255f, 121 / 255f, 1);
                break;
            case 2:
                rndColor = new Color(110 / 255f, 171 / 255f, 175 / 255f, 1);
                break;
            case 3:
                rndColor = new Color(110 / 255f, 175 / 255f, 124 / 255f, 1);
                break;
            case 4:
                rndColor = new Color(175 / 255f, 150 / 255f, 110 / 255f, 1);
                break;
            case 5:
                rndColor = new Color(116 / 255f, 110 / 255f, 175 / 255f, 1);
                break;
            case 6:
                rndColor = new Color(160 / 255f, 110 / 255f, 175 / 255f, 1);
                break;
        }

        if(SceneManager.GetActiveScene().name == "Game")
        {
            // Overrides the rate of 30 set above.
            Application.targetFrameRate = 50;
            mat.SetColor("_EmissionColor", rndColor);
            stars.SetColor("_EmissionColor", rndColor);
            GameObject.Find("gameGoal").GetComponent<ParticleSystemRenderer>().material = stars;
            // An alpha of 180/255 makes these labels partly transparent in the chosen hue.
            GameObject.Find("CurrentScore").GetComponent<Text>().color = new Color(rndColor.r, rndColor.g, rndColor.b, 180/255f);
            GameObject.Find("CurrentTime").GetComponent<Text>().color = new Color(rndColor.r, rndColor.g, rndColor.b, 180 / 255f);
        }

        if (SceneManager.GetActiveScene().name == "GameOver")
        {
            stars.SetColor("_EmissionColor", rndColor);
            GameObject.Find("Particles").GetComponent<ParticleSystemRenderer>().material = stars;
            GameObject.Find("Highscore").GetComponent<Text>().color = rndColor;
            GameObject.Find("MSG").GetComponent<Text>().color = rndColor;
            GameObject.Find("Score").GetComponent<Text>().color = rndColor;

        }

        // A missing key defaults to "light", so only a saved "dark" changes the background here.
        if (!PlayerPrefs.HasKey("theme"))
        {
            PlayerPrefs.SetString("theme", "light");
        }

        if (PlayerPrefs.GetString("theme") == "dark")
        {
            GetComponent<Camera>().backgroundColor = new Color(60 / 255f, 60 / 255f, 60 / 255f, 255 / 255f);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            // Pressing M saves a screenshot at twice the resolution under a random name.
            Application.CaptureScreenshot("t" + Random.Range(1000, 50000) + ".png", 2);
        }
    }
}
