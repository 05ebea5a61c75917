/*
 * Clicking this object restores the round's starting state. It rewinds the article counter on
 * every "level"-tagged object and destroys every object whose name contains "(Clone)". It also
 * stops and un-ends the TimeDisplay on the "Clock" object and clears the shown flag of the
 * ShowIconsScript on the "Coin" object. Missing tagged objects or components are skipped.
 */
using UnityEngine;

public class ResetLevels : MonoBehaviour
{
    public void OnMouseDown()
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
        // FindObjectsOfType returns active objects only, so inactive clones are left alone.
        GameObject[] allObjects = FindObjectsOfType<GameObject>();
        foreach (GameObject obj in allObjects)
        {
            // Instantiate appends "(Clone)" to names, which catches spawned articles and opened
            // copies. Any scene object whose name contains that text is destroyed too.
            if (obj.name.Contains("(Clone)"))
            {
                Destroy(obj);
            }
        }
    }

    private void resetClock()
    {
        GameObject clock = GameObject.FindWithTag("Clock");
        if(clock == null)
        {
            return;
        }

        TimeDisplay timeRef = clock.GetComponent<TimeDisplay>();
        if(timeRef != null)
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

        if(coins == null)
        {
            return;
        }

        ShowIconsScript iconRef = coins.GetComponent<ShowIconsScript>();

        if(iconRef != null)
        {
            iconRef.shown = false;
        }
    }
}
