/*
 * Copies one article's data from the ArticleValuesScript on source into the ArticleValuesScript on
 * this object. It writes array by array, element by element, into the destination's existing
 * arrays. OpenButDontDestroy sets source on a freshly spawned clone and then calls copy. Arrays
 * are never replaced, so each destination array must be at least as long as its source array, and
 * extra destination entries keep their old values.
 */
using UnityEngine;

public class CopyArticleValues : MonoBehaviour
{
    public GameObject source;

    public void copy()
    {
        // source must be assigned before copy runs. A missing ArticleValuesScript on either side
        // turns the whole copy into a no-op.
        ArticleValuesScript sourceScript = source.GetComponent<ArticleValuesScript>();
        ArticleValuesScript destinationScript = gameObject.GetComponent<ArticleValuesScript>();

        if (sourceScript == null || destinationScript == null)
            return;

        copy_correct(sourceScript, destinationScript);
        copy_values(sourceScript, destinationScript);
        copy_text(sourceScript, destinationScript);
        copy_weight(sourceScript, destinationScript);
        // The five alternative arrays are copied separately through copy_alt.
        copy_alt(sourceScript, destinationScript);
    }


    private void copy_correct(ArticleValuesScript sourceScript, ArticleValuesScript destinationScript)
    {
        // Every loop runs over the source length and writes in place, so a shorter destination
        // array throws partway through the copy.
        for (int i = 0; i < sourceScript.correct.Length; i++)
        {
            destinationScript.correct[i] = sourceScript.correct[i];
        }
    }

    private void copy_values(ArticleValuesScript sourceScript, ArticleValuesScript destinationScript)
    {
        for (int i = 0; i < sourceScript.values.Length; i++)
        {
            destinationScript.values[i] = sourceScript.values[i];
        }
    }

    private void copy_text(ArticleValuesScript sourceScript, ArticleValuesScript destinationScript)
    {
        // text holds GameObject references, so afterwards the destination points at the same
        // objects as the source rather than at copies.
        for (int i = 0; i < sourceScript.text.Length; i++)
        {
            destinationScript.text[i] = sourceScript.text[i];
        }
    }

    private void copy_weight(ArticleValuesScript sourceScript, ArticleValuesScript destinationScript)
    {
        for(int i = 0; i < sourceScript.weight.Length; i++)
        {
            destinationScript.weight[i] = sourceScript.weight[i];
        }
    }

    /// <summary>
    /// Runs alt1 through alt5 in order; each one follows the same in-place rule as the other
    /// arrays.
    /// </summary>
    private void copy_alt(ArticleValuesScript sourceScript, ArticleValuesScript destinationScript)
    {
        copy_alt1(sourceScript, destinationScript);
        copy_alt2(sourceScript, destinationScript);
        copy_alt3(sourceScript, destinationScript);
        copy_alt4(sourceScript, destinationScript);
        copy_alt5(sourceScript, destinationScript);
    }

    private void copy_alt1(ArticleValuesScript sourceScript, ArticleValuesScript destinationScript)
    {
        for (int i = 0; i < sourceScript.alt1.Length; i++)
        {
            destinationScript.alt1[i] = sourceScript.alt1[i];
        }
    }

    private void copy_alt2(ArticleValuesScript sourceScript, ArticleValuesScript destinationScript)
    {
        for (int i = 0; i < sourceScript.alt2.Length; i++)
        {
            destinationScript.alt2[i] = sourceScript.alt2[i];
        }
    }

    private void copy_alt3(ArticleValuesScript sourceScript, ArticleValuesScript destinationScript)
    {
        for (int i = 0; i < sourceScript.alt3.Length; i++)
        {
            destinationScript.alt3[i] = sourceScript.alt3[i];
        }
    }

    private void copy_alt4(ArticleValuesScript sourceScript, ArticleValuesScript destinationScript)
    {
        for (int i = 0; i < sourceScript.alt4.Length; i++)
        {
            destinationScript.alt4[i] = sourceScript.alt4[i];
        }
    }

    private void copy_alt5(ArticleValuesScript sourceScript, ArticleValuesScript destinationScript)
    {
        for (int i = 0; i < sourceScript.alt5.Length; i++)
        {
            destinationScript.alt5[i] = sourceScript.alt5[i];
        }
    }
}
