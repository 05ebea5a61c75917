/*
 * At Awake, switches off every camera and its AudioListener, then turns on only "Menu camera" and
 * its listener. The game opens on the menu with a single listener enabled.
 */
using UnityEngine;

public class SetUpCameras : MonoBehaviour
{
    private void Awake()
    {
        DisableAllCameras();
        EnableCamera("Menu camera");
    }

    private void DisableAllCameras()
    {
        foreach (Camera cam in FindObjectsOfType<Camera>())
        {
            cam.enabled = false;
            // Listeners are switched along with their cameras so that only the visible camera
            // hears.
            AudioListener listener = cam.GetComponent<AudioListener>();
            if (listener != null)
            {
                listener.enabled = false;
            }
        }
    }

    private void EnableCamera(string name)
    {
        // If no active object is named this way, every camera and listener stays off.
        Camera cameraToEnable = GameObject.Find(name)?.GetComponent<Camera>();
        if (cameraToEnable != null)
        {
            cameraToEnable.enabled = true;
            AudioListener listener = cameraToEnable.GetComponent<AudioListener>();
            if (listener != null)
            {
                listener.enabled = true;
            }
        }
    }
}
