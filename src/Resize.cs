/*
 * Rescales the object every frame from its local y position measured against the height of another
 * object's renderer bounds. The result stays within set minimum and maximum multiples of the
 * object's starting scale.
 */
using UnityEngine;

public class Resize : MonoBehaviour
{
    float objectDefaultSizeX;
    float objectDefaultSizeY;

    float windowSize;

    [SerializeField]
    private float multiplierOfTheMinimum = 0;

    [SerializeField]
    private float multiplierOfTheMaximum = 0;

    [SerializeField]
    private GameObject gameObj;

    void Start()
    {
        objectDefaultSizeX = gameObject.transform.localScale.x;
        objectDefaultSizeY = gameObject.transform.localScale.y;

        if (gameObj == null)
        {
            return;
        }

        Renderer renderer = gameObj.GetComponent<Renderer>();
        if (renderer != null)
        {
            // Get the bounding box info
            Vector3 size = renderer.bounds.size;
            // The bounds height is read once, so later size changes of gameObj are not picked up.
            windowSize = size.y;
        }
    }

    void Update()
    {

        Vector2 localPosition = gameObject.transform.localPosition;

        // The factor simplifies to 1 - y/windowSize. Example: windowSize 10 gives 1.5 times the
        // default at y -5 and 0.5 times at y 5, before clamping.
        float newScaleX =  ((2 - ((localPosition.y + windowSize) / windowSize)) * objectDefaultSizeX);
        float newScaleY =  ((2 - ((localPosition.y + windowSize) / windowSize)) * objectDefaultSizeY);

        // Both multipliers default to 0, so unless they are set the clamp forces the scale to 0.
        float X = Mathf.Clamp(newScaleX, multiplierOfTheMinimum * objectDefaultSizeX, multiplierOfTheMaximum * objectDefaultSizeX);
        float Y = Mathf.Clamp(newScaleY, multiplierOfTheMinimum * objectDefaultSizeY, multiplierOfTheMaximum * objectDefaultSizeY);

        // The new scale is applied only when gameObj was assigned.
        if (gameObj != null)
        {
            gameObject.transform.localScale = new Vector2(X, Y);
        }
    }
}
