/*
 * When endDay is called, the player's money grows by the get_money total of every active object
 * tagged Accepted that carries an ArticleValuesScript.
 */
using UnityEngine;

public class EndDay : MonoBehaviour
{
    public GameObject gameObj;
    public void endDay()
    {
        gameObj.GetComponent<PlayerValues>().money += FindAllArticles();
    }

    int FindAllArticles()
    {
        int money = 0;

        // Find all game objects with the specified tag
        GameObject[] objectsWithTag = GameObject.FindGameObjectsWithTag("Accepted");

        foreach (GameObject obj in objectsWithTag)
        {
            ArticleValuesScript articleValuesScript = obj.GetComponent<ArticleValuesScript>();
            if (articleValuesScript == null)
            {
                // Tagged objects without the script add nothing to the total.
                continue;
            }
            money += articleValuesScript.get_money();
        }
        return money;
    }
}
