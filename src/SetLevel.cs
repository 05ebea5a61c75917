/*
 * On click, tells the spawn point's SpawnArticle and the "Proceed"-tagged SaveProgress which level
 * is active, then starts the clock. level counts from 1 here and is stored minus one, so level 1
 * becomes index 0 in SpawnArticle's sorted array and case 0 in SaveProgress.
 */
using UnityEngine;

public class SetLevel : MonoBehaviour
{
    public GameObject spawnPoint;
    public int level;

    public void OnMouseDown()
    {
        SpawnArticle spawnArticleScript = spawnPoint.GetComponent<SpawnArticle>();
        if (spawnArticleScript != null)
        {
            spawnArticleScript.level = level - 1;
        }
        // An object tagged "Proceed" must exist, because GetComponent is called on the result
        // without a check.
        SaveProgress saveScript = GameObject.FindWithTag("Proceed").GetComponent<SaveProgress>();
        if (saveScript != null)
        {
            saveScript.level = level - 1;
        }

        startClock();
    }

    private void startClock()
    {
        GameObject clock = GameObject.FindWithTag("Clock");
        if(clock == null)
        {
            return;
        }

        TimeDisplay timeRef = clock.GetComponent<TimeDisplay>();
        if (timeRef != null)
        {
            timeRef.start = true;
        }
    }

}
