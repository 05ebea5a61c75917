/*
 * Logs a message and quits the application on a left click over this object's collider.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{
    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("App quit");
            Application.Quit();
        }
    }
}
