using UnityEngine;

public class gameControl : MonoBehaviour
{
    public bool isDead;
    public int score;
    public int lastScore;

    UnityEngine.UI.Text timer;

    public AudioSource[] sources;


    // Start is called before the first frame update
    void Start()
    {
        sources = GetComponents<AudioSource>();
        // highscore is rebuilt from DeviceID, which stores it times 88, on every start; e.g.
        // DeviceID 2200 gives highscore 25.
        PlayerPrefs.SetFloat("highscore", PlayerPrefs.GetFloat("DeviceID") / 88);
        timer = GameObject.Find("CurrentTime").GetComponent<UnityEngine.UI.Text>();
    }

    // Update is called once per frame
    void Update()
    {
        timer.text = Time.timeSinceLevelLoad.ToString("F2");
        // Plays the first AudioSource once per score increase.
        if (score > lastScore)
        {
            sources[0].Play();
            lastScore = score;
        }
    }
}
