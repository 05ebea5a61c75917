/*
 * On a right click, moves the parent's ShowPages back by one two-page spread; ShowPages clamps the
 * index at zero.
 */
using UnityEngine;

public class PreviousPage : MonoBehaviour
{
    Transform parentTransform;

    ShowPages showPages;
    private void OnMouseOver()
    {
        if (showPages == null)
        {
            return;
        }
        if (Input.GetMouseButtonDown(1))
        {
            showPages.setPages(showPages.getPages() - 2);
        }

    }

    void Start()
    {
        parentTransform = transform.parent;

        if (parentTransform == null)
        {

            return;
        }


        // Stays null if the parent has no ShowPages, and clicks then do nothing.
        showPages = parentTransform.GetComponent<ShowPages>();
    }
}
