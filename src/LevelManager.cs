/*
 * Controls the visibility and clickability of a level map with four level nodes (1, 2, 4a, 4b) and
 * the string objects that connect them. Start hides everything, then shows level 1. The unlock
 * methods, called from ActivateLevels and SaveProgress, show a node's renderer, enable its
 * BoxCollider2D so mouse clicks reach it, and show its text through TextManager. Renderers are
 * checked for null, but each level object it touches must carry a BoxCollider2D and a TextManager.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject level1;
    public GameObject string1;

    public GameObject level2;
    public GameObject string2;

    public GameObject level3;
    public GameObject string3a;
    public GameObject string3b;

    public GameObject level4a;
    public GameObject level4b;

    /// <summary>
    /// The order matters: lockAll runs first so that unlock1 leaves level 1 as the only visible
    /// node.
    /// </summary>
    public void Start()
    {
        lockAll();
        unlock1();
    }

    /// <summary>
    /// Hides the renderers of the nodes and strings it handles and hides the level labels through
    /// TextManager.hideAll.
    /// </summary>
    private void lockAll()
    {
        if (level1.GetComponent<Renderer>() != null)
        {
            level1.GetComponent<Renderer>().enabled = false;
        }
        level1.GetComponent<TextManager>().hideAll();


        if (string1.GetComponent<Renderer>() != null)
        {
            string1.GetComponent<Renderer>().enabled = false;
        }

        if (level2.GetComponent<Renderer>() != null)
        {
            level2.GetComponent<Renderer>().enabled = false;
        }
        level2.GetComponent<TextManager>().hideAll();


        if (string3a.GetComponent<Renderer>() != null)
        {
            string3a.GetComponent<Renderer>().enabled = false;
        }

        if (string3b.GetComponent<Renderer>() != null)
        {
            string3b.GetComponent<Renderer>().enabled = false;
        }

        if (level4a.GetComponent<Renderer>() != null)
        {
            level4a.GetComponent<Renderer>().enabled = false;
        }
        level4a.GetComponent<TextManager>().hideAll();

        if (level4b.GetComponent<Renderer>() != null)
        {
            level4b.GetComponent<Renderer>().enabled = false;
        }
        level4b.GetComponent<TextManager>().hideAll();


        // Disabling the colliders is what makes locked levels ignore clicks, since mouse events
        // need a collider.
        level1.GetComponent<BoxCollider2D>().enabled = false;
        level2.GetComponent<BoxCollider2D>().enabled = false;

        level4a.GetComponent<BoxCollider2D>().enabled = false;
        level4b.GetComponent<BoxCollider2D>().enabled = false;
        
    }

    /// <summary>
    /// Each unlock undoes lockAll for its own node. Calling it again only sets the same flags to
    /// true again.
    /// </summary>
    public void unlock1()
    {
        if (level1.GetComponent<Renderer>() != null)
        {
            level1.GetComponent<Renderer>().enabled = true;
        }
        level1.GetComponent<BoxCollider2D>().enabled = true;
        level1.GetComponent<TextManager>().showAll();
    }

    /// <summary>
    /// string1 is shown together with level 2 as the link leading to it.
    /// </summary>
    public void unlock2()
    {
        if (string1.GetComponent<Renderer>() != null)
        {
            string1.GetComponent<Renderer>().enabled = true;
        }
        if (level2.GetComponent<Renderer>() != null)
        {
            level2.GetComponent<Renderer>().enabled = true;
        }
        level2.GetComponent<BoxCollider2D>().enabled = true;
        level2.GetComponent<TextManager>().showAll();
    }

    /// <summary>
    /// unlock4a and unlock4b each reveal one branch with its own string, so the two can be opened
    /// independently.
    /// </summary>
    public void unlock4a()
    {
        if (string3a.GetComponent<Renderer>() != null)
        {
            string3a.GetComponent<Renderer>().enabled = true;
        }

        if (level4a.GetComponent<Renderer>() != null)
        {
            level4a.GetComponent<Renderer>().enabled = true;
        }
        level4a.GetComponent<BoxCollider2D>().enabled = true;
        level4a.GetComponent<TextManager>().showAll();
    }


    public void unlock4b()
    {
        if (string3b.GetComponent<Renderer>() != null)
        {
            string3b.GetComponent<Renderer>().enabled = true;
        }

        if (level4b.GetComponent<Renderer>() != null)
        {
            level4b.GetComponent<Renderer>().enabled = true;
        }
        level4b.GetComponent<BoxCollider2D>().enabled = true;
        level4b.GetComponent<TextManager>().showAll();
    }
}
