/*
 * Each click switches the object between two states. Zoomed puts it at the parent's origin with
 * the configured scale; dropped puts it at the drop position with that scale times dropMultiplier.
 */
using UnityEngine;

public class OpenBook : MonoBehaviour
{
    bool zoom;
    [SerializeField]
    private float height = 0;
    [SerializeField]
    private float width = 0;

    [SerializeField]
    private float dropPosX = 0;
    [SerializeField]
    private float dropPosY = 0;

    [SerializeField]
    private float dropMultiplier = 0;


    private void OnMouseDown()
    {
        // zoom starts false, so the first click zooms in.
        zoom = !zoom;
        if (zoom)
        {
            transform.localPosition = new Vector2(0, 0);
            transform.localScale = new Vector2(height, width);
        }
        else
        {
            transform.localPosition = new Vector2(dropPosX, dropPosY);
            transform.localScale = new Vector2(height * dropMultiplier, width * dropMultiplier);
        }
    }

}
