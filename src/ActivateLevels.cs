using UnityEngine;

/// <summary>
/// Clicking a map node unlocks the next levels; level 0 opens level 2, level 1 opens both 4a and 4b.
/// </summary>
public class ActivateLevels : MonoBehaviour
{
    public GameObject levelManager;
    public int level;

    public void OnMouseDown()
    {
        if(level == 0)
        {
            levelManager.GetComponent<LevelManager>().unlock2();
        } else if(level == 1)
        {
            levelManager.GetComponent<LevelManager>().unlock4a();
            levelManager.GetComponent<LevelManager>().unlock4b();
        }
    }
}
