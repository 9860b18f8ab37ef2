/*
 * Spins the object about its z axis. Holding the mouse button or a touch adds 16 to the speed each
 * frame on the left screen half and subtracts 16 on the right, and releasing decays the speed by
 * 26 per frame.
 */
using UnityEngine;

public class loopScript : MonoBehaviour
{
    public float spinSpeed;

    public bool goingLeft;
    public bool goingRight;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            if (Input.mousePosition.x < Screen.width / 2)
            {
                spinSpeed = spinSpeed + 16;
            } else
            {
                spinSpeed = spinSpeed - 16;
            }
        } else
        {
            if (spinSpeed < 0)
            spinSpeed = spinSpeed + 26;
            if (spinSpeed > 0)
                spinSpeed = spinSpeed - 26;

            // Catches what decay leaves behind, e.g. 10 becomes -16, then 0.
            if (spinSpeed > -26 && spinSpeed < 26)
            {
                spinSpeed = 0;
            }
        }

        transform.Rotate(Vector3.forward * Time.deltaTime * spinSpeed);
    }
}
