/*
 * Shows a two-page spread of the article's text prefabs at this object's left and right page
 * markers. pages holds the left page's index. updatePages destroys the previous instances and
 * instantiates text[pages] and text[pages+1] at the markers' local positions. setPages clamps the
 * index and redraws, and callers that change text call updatePages directly.
 */
using UnityEngine;

public class ShowPages : MonoBehaviour
{
    private GameObject leftPageSprite; // Prefab for the left page
    private GameObject rightPageSprite; // Prefab for the right page

    GameObject leftPageObject; // Instance shown on the left page
    GameObject rightPageObject; // Instance shown on the right page

    int pages;

    ArticleValuesScript articleValuesScript;

    void Start()
    {
        pages = 0;
        articleValuesScript = gameObject.GetComponent<ArticleValuesScript>();
        updatePages();
    }

    public void updatePages()
    {
        // Nothing is redrawn when there is no text or the index is at or past its end, so the old
        // spread stays shown.
        if(articleValuesScript == null || articleValuesScript.text == null || articleValuesScript.text.Length <= pages)
        {
            return;
        }
        if (pages < articleValuesScript.text.Length)
        {
            leftPageSprite = articleValuesScript.text[pages];
        }
        else
        {
            rightPageSprite = null;
        }
        // Example: with 5 texts and pages 4, the right page is left empty.
        if (pages + 1 < articleValuesScript.text.Length)
        {
            rightPageSprite = articleValuesScript.text[pages + 1];
        }
        else
        {
            rightPageSprite = null;
        }

        // A missing marker skips that side entirely and keeps any old instance there.
        Transform leftRef = transform.Find("leftPage");
        Transform rightRef = transform.Find("rightPage");

        if (leftRef != null)
        {
            if (leftPageObject != null)
            {
                Destroy(leftPageObject);
            }
            if (leftPageSprite != null)
            {
                // Instantiated at the world origin and then reparented, so the marker position and
                // unit scale are set afterwards.
                leftPageObject = Instantiate(leftPageSprite, new Vector2(0, 0), Quaternion.identity);
                leftPageObject.transform.parent = transform;
                leftPageObject.transform.localPosition = leftRef.localPosition;
                leftPageObject.transform.localScale = new Vector2(1, 1);
            }
        }

        if (rightRef != null)
        {
            if (rightPageObject != null)
            {
                Destroy(rightPageObject);
            }
            if (rightPageSprite != null)
            {
                rightPageObject = Instantiate(rightPageSprite, new Vector2(0, 0), Quaternion.identity);
                rightPageObject.transform.parent = transform;
                rightPageObject.transform.localPosition = rightRef.localPosition;
                rightPageObject.transform.localScale = new Vector2(1, 1);
            }
        }
    }

    public void setPages(int newPages)
    {
        // The upper bound is the length rounded down to even. Example: 5 texts allow 0 to 4; 4
        // texts also allow 4, where updatePages returns early and the earlier spread stays.
        pages = Mathf.Clamp(newPages, 0, articleValuesScript.text.Length - (articleValuesScript.text.Length % 2));
        updatePages();
    }

    public int getPages()
    {
        return pages;
    }
}
