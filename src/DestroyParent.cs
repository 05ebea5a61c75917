/*
 * Destroys the parent object on a right click over this child; the parent is cached once in Start.
 */
using UnityEngine;

public class DestroyParent : MonoBehaviour
{
    GameObject parentObject;
    private void OnMouseOver()
    {
        if (parentObject == null)
        {
            return;
        }
        if (Input.GetMouseButtonDown(1))
        {
            Destroy(parentObject);
        }

    }

    void Start()
    {
        parentObject = transform.parent.gameObject;
    }
}
