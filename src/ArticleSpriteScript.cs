using UnityEngine;

/// <summary>
/// Spawns one prefab at each offset from the target object when the scene starts.
/// </summary>
public class ArticleSpriteScript : MonoBehaviour
{

    public GameObject prefab; // Reference to your prefab
    public Transform targetObject;
    public Vector3[] relativePositions; // Array of relative positions

    void Start()
    {
        // Loop through the relative positions and instantiate a prefab at each relative position
        foreach (Vector3 relativePosition in relativePositions)
        {
            // An empty offsets array spawns nothing.
            Vector3 spawnPosition = targetObject.position + relativePosition;

            // Instantiate a prefab at the specified spawn position
            Instantiate(prefab, spawnPosition, Quaternion.identity);
        }
    }
}
