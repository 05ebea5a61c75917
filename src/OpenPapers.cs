/*
 * On a right click, spawns the prefab at this object's position, has the prefab's
 * CopyArticleValues copy from this object, and then destroys this object.
 */
using UnityEngine;

public class OpenPapers : MonoBehaviour
{
    [SerializeField]
    private GameObject objectPrefab; // Prefab for instantiation

    void OnMouseOver()
    {
        if (!Input.GetMouseButtonDown(1))
        {
            return;
        }
        Vector3 spawnPosition = gameObject.transform.position;

        // Without a collider, nothing is spawned.
        if (GetComponent<Collider2D>() == null)
        {
            return;
        }
        CopyArticleValues copyArticleValues = Instantiate(objectPrefab, spawnPosition, Quaternion.identity).GetComponent<CopyArticleValues>();
        // If the prefab lacks CopyArticleValues, the spawned object stays and this object is not
        // destroyed.
        if (copyArticleValues == null)
        {
            return;
        }
        copyArticleValues.source = gameObject;
        copyArticleValues.copy();
        Destroy(gameObject);
    }
}
