/*
 * Keeps the Image color equal to the main camera's randomColor.rndColor and writes it only when
 * they differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuColour : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Image>().color != Camera.main.GetComponent<randomColor>().rndColor)
        {
            GetComponent<Image>().color = Camera.main.GetComponent<randomColor>().rndColor;
        }
    }
}
