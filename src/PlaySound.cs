/*
 * Plays the attached AudioSource when the left or right mouse button is pressed over this object's
 * collider. Without an AudioSource, nothing plays.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    private AudioSource audioSource;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(0))
        {
            if (audioSource != null)
            {
                audioSource.Play();
            }
        }
    }
}
