/*
 * Closes the parent view on any left or right click over this child. The CopyArticleValues of the
 * parent's source object is pointed back at the parent and copies from it, and then the parent is
 * destroyed.
 */
using UnityEngine;

public class CloseParent : MonoBehaviour
{
    [SerializeField]
    private GameObject objectPrefab;

    GameObject parentObject;
    private void OnMouseOver()
    {
        if (parentObject == null)
        {
            return;
        }
        if (Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(0))
        {
            // Assumes the parent has a CopyArticleValues whose source is set; only the source's
            // component is null-checked.
            CopyArticleValues copyArticleValues = parentObject.GetComponent<CopyArticleValues>().source.GetComponent<CopyArticleValues>();
            if (copyArticleValues == null)
            {
                return;
            }
            copyArticleValues.source = parentObject;
            copyArticleValues.copy();
            Destroy(parentObject);
        }

    }

    void Start()
    {
        parentObject = transform.parent.gameObject;
    }
}
