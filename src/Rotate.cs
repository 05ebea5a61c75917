using UnityEngine;

/// <summary>
/// Tilts the object by its horizontal position: x 8 with multiplier 1 gives 1 degree.
/// </summary>
public class Rotate : MonoBehaviour
{
    [SerializeField]
    private float multiplierOfTheRotate = 0;

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.localEulerAngles = new Vector3(0, 0, gameObject.transform.localPosition.x/8 * multiplierOfTheRotate);
    }
}
