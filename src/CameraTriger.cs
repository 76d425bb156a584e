/*
 * Zooms the RCC camera in while the player is inside this trigger and back out on exit.
 */
using UnityEngine;

public class CameraTriger : MonoBehaviour
{
    public RCC_Camera rccCamera;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            rccCamera.distance = 11;
            rccCamera.height = 4;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The exit values are fixed, not the camera's settings from before entry.
            rccCamera.distance = 18;
            rccCamera.height = 9;
        }
    }
}
