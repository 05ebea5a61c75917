/*
 * A right click spawns the menu prefab as a sibling of this object, at the same local position.
 */
using UnityEngine;

public class ShowOptions : MonoBehaviour
{
    public GameObject menuPrefab;
    private void OnMouseOver()
    {
        if (menuPrefab == null)
        {
            return;
        }
        if (Input.GetMouseButtonDown(1)) // Right mouse button click
        {
            GameObject menu = Instantiate(menuPrefab, transform.localPosition, Quaternion.identity);
            // Setting the parent before localPosition puts the menu in the shared parent's local
            // space rather than world space.
            menu.transform.parent = gameObject.transform.parent;
            menu.transform.localPosition = gameObject.transform.localPosition;
        }
    }
}
