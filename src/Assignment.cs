using UnityEngine;

/// <summary>
/// Tags the object by which tray it is dropped on; the end of day sums only objects tagged
/// "Accepted".
/// </summary>
public class Assignment : MonoBehaviour
{
    [SerializeField]
    private GameObject accepted; // The accepted object
    [SerializeField]
    private GameObject rejected; // The rejected object

    private string acceptedTag = "Accepted"; // Tag for the object to be stored at
    private string rejectedTag = "Rejected"; // Tag for the object to be discarded at

    private void OnMouseDown()
    {
        if (Input.GetMouseButtonDown(0))
        {
            transform.GetComponent<Collider2D>().enabled = true; // Enable the collider

        }
    }

    private void OnMouseUp()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Vector3 rayOrigin = MouseWorldPosition(); // Ray origin is the position of the mouse in the world
            Vector3 rayDirection = Vector3.zero; // A zero direction finds the collider under that point
            // With no hit the tag keeps its previous value and the object is not snapped.
            RaycastHit2D hit = Physics2D.Raycast(rayOrigin, rayDirection); // Performing a ray cast, this returns a 
                                                                           // RayCastHit2D containing information about what got hit
            if (hit.collider != null) // Check that we actually hit something
            {
                // Check if the hit object does not match either target
                if (hit.collider.gameObject != accepted && hit.collider.gameObject != rejected)
                {
                    // Dropping on anything other than the two trays clears the tag, so a paper
                    // taken off a tray stops counting.
                    transform.tag = "Untagged"; // Remove the tag if it doesn't match either accepted or rejected
                    return;
                }
                else
                {
                    // Assign the tag based on which object was hit
                    if (hit.collider.gameObject == accepted) // Accepted
                    {
                        Debug.Log("Accept");
                        transform.tag = acceptedTag;
                    }
                    else if (hit.collider.gameObject == rejected)
                    {
                        Debug.Log("Rejected");
                        transform.tag = rejectedTag; // Rejected
                    }
                }

                // Snap position of object
                transform.position = hit.collider.gameObject.transform.position;
            }

            // Keep the collider enabled
            transform.GetComponent<Collider2D>().enabled = true;
        }
    }

    // World position function
    private Vector3 MouseWorldPosition()
    {
        Vector3 mouseScreenPosition = Input.mousePosition; // Get the mouse position on the screen
        // The object's position is passed as a screen point here, so the depth comes from
        // converting that value.
        mouseScreenPosition.z = Camera.main.ScreenToWorldPoint(transform.position).z; // Set the z-coordinate to match the object's depth
        return Camera.main.ScreenToWorldPoint(mouseScreenPosition); // Convert screen position to world position
    }
}
