/*
 * Right-clicking one of six named rating circles swaps an article page for its positive, neutral
 * or negative alternative. Start finds the article two levels up the hierarchy and caches its
 * ArticleValuesScript and ShowPages. On a right click the object's name picks the rating and
 * whether the left page or the right page is affected. The matching alternative is then written
 * into text and values, and ShowPages redraws the spread.
 */
using UnityEngine;

public class ChangeText : MonoBehaviour
{
    GameObject article;
    ArticleValuesScript articleValuesScript;
    ShowPages showPages;
    private void OnMouseOver()
    {
        if (articleValuesScript == null || showPages == null)
        {
            return;
        }
        // Example: a right click on Circle_neutral_r while ShowPages is at page 2 gives index 3,
        // so alt4 at NEUTRAL replaces text[3].
        if (Input.GetMouseButtonDown(1))
        {
            int evaluation = 0;
            // Stays -1 for any other object name; -1 matches no case below, so the click is
            // ignored.
            int index = -1;
            // The object name picks the rating; the "_r" names act on the right page, one past
            // the current even page.
            if (gameObject.name == "Circle_positive")
            {
                index = showPages.getPages();
                evaluation = (int)ArticleValuesScript.evaluation.POSITIVE;
            }
            else if (gameObject.name == "Circle_neutral")
            {
                index = showPages.getPages();
                evaluation = (int)ArticleValuesScript.evaluation.NEUTRAL;
            }
            else if (gameObject.name == "Circle_negative")
            {
                index = showPages.getPages();
                evaluation = (int)ArticleValuesScript.evaluation.NEGATIVE;
            }
            else if (gameObject.name == "Circle_positive_r")
            {
                index = showPages.getPages() + 1;
                evaluation = (int)ArticleValuesScript.evaluation.POSITIVE;
            }
            else if (gameObject.name == "Circle_neutral_r")
            {
                index = showPages.getPages() + 1;
                evaluation = (int)ArticleValuesScript.evaluation.NEUTRAL;
            }
            else if (gameObject.name == "Circle_negative_r")
            {
                index = showPages.getPages() + 1;
                evaluation = (int)ArticleValuesScript.evaluation.NEGATIVE;
            }
            Debug.Log("here" + index);
            GameObject alternative = null;
            // Only indices 0 to 4 have alternative arrays. Any other index leaves alternative null
            // and returns before text is changed.
            switch (index)
            {
                case 0:
                    alternative = articleValuesScript.alt1[evaluation];
                    break;
                case 1:
                    alternative = articleValuesScript.alt2[evaluation];
                    break;
                case 2:
                    alternative = articleValuesScript.alt3[evaluation];
                    break;
                case 3:
                    alternative = articleValuesScript.alt4[evaluation];
                    break;
                case 4:
                    alternative = articleValuesScript.alt5[evaluation];
                    break;
            }
            if (alternative == null)
            {
                return;
            }
            // Both arrays must be longer than index; values records the chosen rating next to the
            // replacement page.
            articleValuesScript.text[index] = alternative;
            articleValuesScript.values[index] = (ArticleValuesScript.evaluation)evaluation;
            // Redraws from text, so the swapped page appears at once.
            showPages.updatePages();
        }

    }

    void Start()
    {
        // A missing parent or grandparent leaves both cached scripts null, and OnMouseOver then
        // does nothing.
        if (transform.parent == null)
        {
            return;
        }
        if (transform.parent.parent == null)
        {
            return;
        }
        article = transform.parent.parent.gameObject;
        if (article == null)
        {
            return;
        }
        articleValuesScript = article.GetComponent<ArticleValuesScript>();
        showPages = article.GetComponent<ShowPages>();
    }
}
