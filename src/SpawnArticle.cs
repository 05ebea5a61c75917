/*
 * On click, spawns the next article of the active level by calling display on the ArticleInfo of
 * the "level"-tagged object at index level. SetLevel sets that index.
 */
using System.Linq;
using UnityEngine;

public class SpawnArticle : MonoBehaviour
{
    GameObject[] levels;
    public int level;

    private void Start()
    {
        levels = GameObject.FindGameObjectsWithTag("level");
        // FindGameObjectsWithTag does not guarantee an order, so sorting by name makes each index
        // always pick the same object.
        levels = levels.OrderBy(obj => obj.name).ToArray();
    }

    private void OnMouseDown()
    {
        if(is_present())
        {
            return;
        }
        // An out-of-range index does nothing; with three level objects, level 3 returns here.
        if (levels.Length < 1 || levels.Length <= level)
        {
           
            return;
        }

        ArticleInfo articleInfo = levels[level].GetComponent<ArticleInfo>();
        if (articleInfo != null)
        {
            articleInfo.display();
        }
        //Levels can be found via levels[i]; Number behind level-Tag
    }


    private bool is_present()
    {
        GameObject.FindGameObjectsWithTag("Article");
        return false;
    }
}
