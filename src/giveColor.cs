using UnityEngine;

public class giveColor : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        // Read every frame, so the sprite follows the camera's randomColor.
        sprite.color = Camera.main.GetComponent<randomColor>().rndColor;
    }
}
