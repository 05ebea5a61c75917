/*
 * Drags the object with the left mouse button and keeps it inside the main camera's view.
 * OnMouseDown removes any Rigidbody2D, records the offset between the cursor and the object, and
 * sets the held flag. Update then moves the object every frame until OnMouseUp clears the flag.
 */
using UnityEngine;

public class DragAndDrop : MonoBehaviour
{
    private float startPosX;
    private float startPosY;
    private float endPosX;
    private float endPosY;
    private bool isBeginHeld;

    void Start()
    {
        Vector2 mousePos = Input.mousePosition;
        mousePos = Camera.main.ScreenToWorldPoint(mousePos);
        endPosX = mousePos.x;
        endPosY = mousePos.y;
    }

    void Update()
    {
        if (isBeginHeld)
        {
            Vector2 mousePos = Input.mousePosition;
            mousePos = Camera.main.ScreenToWorldPoint(mousePos);
            // Follow the mouse, keeping the grab offset, inside the camera view
            transform.position = ClampToViewport(new Vector2(mousePos.x - startPosX, mousePos.y - startPosY));
        }
    }

    private void OnMouseDown()
    {
        // Remove physics while the object is being dragged
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        if (body != null)
        {
            // Because the body is destroyed, the object keeps no physics after it is released.
            Destroy(body);
        }
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mousePos = Input.mousePosition;
            mousePos = Camera.main.ScreenToWorldPoint(mousePos);
            // Example: cursor at (3,2) and object at (1,1) give an offset of (2,1), so the object
            // stays that far from the cursor while dragged.
            startPosX = mousePos.x - transform.localPosition.x;
            startPosY = mousePos.y - transform.localPosition.y;
            isBeginHeld = true;
        }
    }

    private void OnMouseUp()
    {
        Vector2 mousePos = Input.mousePosition;
        mousePos = Camera.main.ScreenToWorldPoint(mousePos);
        endPosX = mousePos.x;
        endPosY = mousePos.y;
        isBeginHeld = false;
    }

    /// <summary>
    /// Clamps the cursor-derived position to the viewport, then pulls it inward by half the
    /// object's scale on the side nearest an edge.
    /// </summary>
    private Vector2 ClampToViewport(Vector2 position)
    {
        Vector3 minWorld = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0));
        Vector3 maxWorld = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 0));

        Vector3 viewportPos = Camera.main.WorldToViewportPoint(position);
        viewportPos.x = Mathf.Clamp01(viewportPos.x);
        viewportPos.y = Mathf.Clamp01(viewportPos.y);

        // The half of the view the point lies in decides which edge the scale margin is measured
        // against.
        bool rightHalf = viewportPos.x > 0.5f;
        bool topHalf = viewportPos.y > 0.5f;

        viewportPos = Camera.main.ViewportToWorldPoint(viewportPos);

        // Keep the whole object inside the view, using half its scale as margin
        if (rightHalf)
        {
            // Example: right view edge 5, x scale 2, position 4.5: 5.5 is clamped to 5, minus 1
            // gives 4, so the right side of a 2-wide object ends at 5.
            viewportPos.x = Mathf.Clamp(viewportPos.x + transform.localScale.x / 2, minWorld.x, maxWorld.x) - transform.localScale.x / 2;
        }
        else
        {
            viewportPos.x = Mathf.Clamp(viewportPos.x - transform.localScale.x / 2, minWorld.x, maxWorld.x) + transform.localScale.x / 2;
        }
        if (topHalf)
        {
            viewportPos.y = Mathf.Clamp(viewportPos.y + transform.localScale.y / 2, minWorld.y, maxWorld.y) - transform.localScale.y / 2;
        }
        else
        {
            viewportPos.y = Mathf.Clamp(viewportPos.y - transform.localScale.y / 2, minWorld.y, maxWorld.y) + transform.localScale.y / 2;
        }

        return new Vector2(viewportPos.x, viewportPos.y);
    }
}
