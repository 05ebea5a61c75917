/*
 * Ends a level when clicked. For levels 0 and 1, it charges the family's spending against the
 * Coin's PlayerValues, advances a turn and loads the new state into the next level's objects. It
 * then unlocks those levels, clears the round and switches to the level camera. Other level values
 * choose an ending camera instead. SetLevel sets level to the clicked level minus one.
 */
using UnityEngine;

public class SaveProgress : MonoBehaviour
{
    public GameObject coin;
    public GameObject levelManager;
    public int level;
    private AudioSource audioSource;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void OnMouseDown()
    {
        saveData();
    }

    private void saveData()
    {
        GameObject[] levels = GameObject.FindGameObjectsWithTag("level");
        string loadTag;
        // loadTag is a substring of the names of the level objects that receive the new values.
        // Case 0 feeds "Level 2", and case 1 feeds every name containing "4".
        switch(level)
        {
            case 0:
                loadTag = "Level 2";
                break;
            case 1:
                loadTag = "4";
                break;
            // Level 2 shows the good ending camera and level 3 the bad one; any other value leaves
            // every camera off.
            default:
                DisableAllCameras();
                if (level == 2)
                {
                    EnableCamera("Good camera");
                } else if(level == 3)
                {
                    EnableCamera("Bad camera");
                }
                return;
        }

        int money = coin.GetComponent<PlayerValues>().money;
        int spent = coin.GetComponent<PlayerValues>().getMoneySpent();
        // If spending exceeds the money on hand, the whole save is aborted: no sound, no turn and
        // no unlock.
        if (spent > money)
        {
            return;
        }
        if (audioSource != null)
        {
            audioSource.Play();
        }

        // Money is deducted before update_game because update_game clears the pay flags that
        // getMoneySpent reads.
        coin.GetComponent<PlayerValues>().money -= spent;

        coin.GetComponent<PlayerValues>().update_game();

        foreach (GameObject level in levels)
        {
            if(level.name.Contains(loadTag))
            {
                // Each matching object must carry a LoadValues component; load copies from
                // whatever source that component holds.
                level.GetComponent<LoadValues>().load();
            }
        }

        unlockLevels();

        // Runs after loading, destroying clones and stopping the clock for the next round.
        reset();

        DisableAllCameras();
        EnableCamera("Level camera");
    }

    public void unlockLevels()
    {
        if (level == 0)
        {
            levelManager.GetComponent<LevelManager>().unlock2();
        }

        if (level == 1)
        {
            levelManager.GetComponent<LevelManager>().unlock4a();
        }
        if (level == 1)
        {
            levelManager.GetComponent<LevelManager>().unlock4b();
        }
    }

    public void DisableAllCameras()
    {
        foreach (Camera cam in FindObjectsOfType<Camera>())
        {
            cam.enabled = false;
        }
    }

    public void EnableCamera(string name)
    {
        // GameObject.Find matches active objects by name. If nothing matches, every camera stays
        // off.
        Camera cameraToEnable = GameObject.Find(name)?.GetComponent<Camera>();
        if (cameraToEnable != null)
        {
            cameraToEnable.enabled = true;
        }
    }

    /// <summary>
    /// Does the same cleanup that ResetLevels does on click.
    /// </summary>
    public void reset()
    {
        resetLevels();
        deleteClones();
        resetClock();
        resetIcons();
    }

    private void resetLevels()
    {
        GameObject[] levels = GameObject.FindGameObjectsWithTag("level");
        foreach (var level in levels)
        {
            ArticleInfo articleRef = level.GetComponent<ArticleInfo>();
            if (articleRef != null)
            {
                articleRef.reset();
            }
        }
    }

    private void deleteClones()
    {
        GameObject[] allObjects = FindObjectsOfType<GameObject>();
        foreach (GameObject obj in allObjects)
        {
            if (obj.name.Contains("(Clone)"))
            {
                Destroy(obj);
            }
        }
    }

    private void resetClock()
    {
        GameObject clock = GameObject.FindWithTag("Clock");
        if (clock == null)
        {
            return;
        }

        TimeDisplay timeRef = clock.GetComponent<TimeDisplay>();
        if (timeRef != null)
        {
            timeRef.start = false;
        }

        if (timeRef != null)
        {
            timeRef.ended = false;
        }
    }

    private void resetIcons()
    {
        GameObject coins = GameObject.FindWithTag("Coin");

        if (coins == null)
        {
            return;
        }

        ShowIconsScript iconRef = coins.GetComponent<ShowIconsScript>();

        if (iconRef != null)
        {
            iconRef.shown = false;
        }
    }
}
