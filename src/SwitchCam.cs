/*
 * Switches the view to the camera whose GameObject name is cameraNameToSwitchTo, after disabling
 * every camera. Unlike SetUpCameras, it leaves AudioListeners untouched.
 */
using UnityEngine;

public class SwitchCam : MonoBehaviour
{
    public string cameraNameToSwitchTo;

    public void OnMouseDown()
    {
        DisableAllCameras();
        EnableCamera(cameraNameToSwitchTo);
    }

    public void DisableAllCameras()
    {
        foreach (Camera cam in FindObjectsOfType<Camera>())
        {
            cam.enabled = false;
        }
    }

    public void EnableCamera(string name)
    {
        // If no active object has that name, every camera stays off.
        Camera cameraToSwitchTo = GameObject.Find(name)?.GetComponent<Camera>();
        if (cameraToSwitchTo != null)
        {
            cameraToSwitchTo.enabled = true;
        }
    }
}
