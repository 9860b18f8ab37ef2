/*
 * Drives a UI button through pointer events. Pressing enlarges it by 12 by 8, leaving restores its
 * size and cancels the press, and releasing acts. On release a theme switch flips the saved
 * "theme" and the camera background, a sound button flips AudioListener.volume and its label, and
 * any other button loads gotoScene if the press counted.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class menuButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{

    public float t;

    public string gotoScene;
    private Vector2 startSize;
    private RectTransform rt;
    private bool isPointerInside;
    public bool isSoundButton;
    public bool themeSwitch;
    void Start()
    {
        rt = GetComponent<RectTransform>();
        startSize = rt.sizeDelta;
        // Presses within 0.5 seconds of Start leave isPointerInside false, so such a press cannot
        // load a scene.
        t = Time.time;

        if(isSoundButton)
        {
            if(AudioListener.volume == 0)
            {
                transform.GetChild(0).GetComponent<Text>().text = "TURN SOUND ON";
            } else
            {
                transform.GetChild(0).GetComponent<Text>().text = "TURN SOUND OFF";
            }
        }
    }
    public void OnPointerDown(PointerEventData ped)
    {
        rt.sizeDelta = new Vector2(startSize.x + 12, startSize.y + 8);
        if (Time.time > (t + 0.5f))
        {
            isPointerInside = true;
        }
    }

    public void OnPointerUp(PointerEventData ped)
    {
       
        // The theme and sound toggles run on every release, even when the press did not count or
        // the pointer has left.
        if(themeSwitch)
        {
            if (PlayerPrefs.GetString("theme") == "light")
            {
                PlayerPrefs.SetString("theme", "dark");
                GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor = new Color(60/255f, 60/255f, 60/255f, 255/255f);
            }
            else
            {
                PlayerPrefs.SetString("theme", "light");
                GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor = new Color(221/255f, 221/255f, 221/255f, 255/255f);

            }
        }

        if (isSoundButton)
        {
            if (AudioListener.volume == 0)
            {
                transform.GetChild(0).GetComponent<Text>().text = "TURN SOUND OFF";
                AudioListener.volume = 1;
            }
            else
            {
                transform.GetChild(0).GetComponent<Text>().text = "TURN SOUND ON";
                AudioListener.volume = 0;

            }
        }

        if (isPointerInside)
        {
            // Toggle buttons never change scene.
            if (!isSoundButton && !themeSwitch)
            {
                SceneManager.LoadScene(gotoScene);
            }
        }
    }
    public void OnPointerExit(PointerEventData ped)
    {
        rt.sizeDelta = startSize;
        isPointerInside = false;
    }
}
