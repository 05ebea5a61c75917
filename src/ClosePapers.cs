using UnityEngine;

/// <summary>
/// While the left button is held outside this collider, the view is removed and the closed prefab
/// spawned.
/// </summary>
public class ClosePapers : MonoBehaviour
{
    [SerializeField]
    private GameObject objectPrefab;

    [SerializeField]
    private Vector3 spawnPosition;
    void Update()
    {
        // Check for mouse input
        if (Input.GetMouseButton(0))
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Z is zeroed so the point can fall inside the 2D collider's bounds.
            mousePosition.z = 0f; // Ensure the same z-value for accurate comparison
            // Check if the mouse click is outside the bounds of the sprite
            if (!GetComponent<Collider2D>().bounds.Contains(mousePosition))
            {
                // Destroy the existing object
                Destroy(gameObject);

                // Instantiate a new object
                Instantiate(objectPrefab, spawnPosition, Quaternion.identity);
            }
        }
    }
}
