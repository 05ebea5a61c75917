/*
 * On a right click over this object, spawns objectPrefab at the same position. It then has the
 * clone's CopyArticleValues pull this object's article data, and this object stays in place.
 */
using UnityEngine;

public class OpenButDontDestroy : MonoBehaviour
{
    [SerializeField] private GameObject objectPrefab;

    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(1))
        {
            Vector3 currentPosition = gameObject.transform.position;
            
            // Without a Collider2D, it returns before anything is spawned.
            if (GetComponent<Collider2D>() == null)
            {
                return;
            }
            
            GameObject objectClone = Instantiate(objectPrefab, currentPosition, Quaternion.identity);
            CopyArticleValues copyArticleValues = objectClone.GetComponent<CopyArticleValues>();
            // A prefab without CopyArticleValues is still spawned but stays unfilled.
            if (copyArticleValues == null)
                return;

            copyArticleValues.source = gameObject;
            copyArticleValues.copy();
        }
    }
}
