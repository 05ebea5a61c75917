/*
 * Shows or hides the renderers of up to three assigned objects together. Unassigned ones are
 * skipped, but each assigned one must have a Renderer.
 */
using UnityEngine;

public class TextManager : MonoBehaviour
{
    public GameObject dayText;
    public GameObject number;
    public GameObject path;

    public void showAll()
    {
        if (dayText != null)
        {
            dayText.GetComponent<Renderer>().enabled = true;
        }
        if (number != null)
        {
            number.GetComponent<Renderer>().enabled = true;
        }
        if (path != null)
        {
            path.GetComponent<Renderer>().enabled = true;
        }
    }

    /// <summary>
    /// Disabling a renderer only hides the object; its colliders and scripts keep running.
    /// </summary>
    public void hideAll()
    {
        if (dayText != null)
        {
            dayText.GetComponent<Renderer>().enabled = false;
        }
        if (number != null)
        {
            number.GetComponent<Renderer>().enabled = false;
        }
        if (path != null)
        {
            path.GetComponent<Renderer>().enabled = false;
        }
    }

}
