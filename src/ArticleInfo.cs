/*
 * Spawns the next article prefab from an ordered array, one per call, just above a reference
 * sprite. Each clone gets physics: a box collider that ignores one other collider, gravity, a
 * random launch velocity and a bounce material. A counter moves each call on to the next entry
 * until the array runs out, and reset rewinds it so the sequence can be spawned again.
 */
using UnityEngine;

public class ArticleInfo : MonoBehaviour
{
    public Transform referenceObject;
    public Collider2D otherCollider;
    public float spawnHeightOffset = 1f;
    public GameObject[] articles;

    public float bounciness = 0.5f;

    /// <summary>
    /// Index of the next article to spawn, which is also how many have been spawned since the last
    /// reset.
    /// </summary>
    private int displayed = 0;

    public void display()
    {
        // Once every article has been spawned, further calls do nothing until reset; with 3
        // articles, the fourth call returns here.
        if(articles.Length < 1 || articles.Length <= displayed)
        {
            return;
        }

        GameObject article = articles[displayed];

        // The offset is half the reference height plus half the article height, so the clone rests
        // on top. With heights 2 and 1, the clone's centre sits 1.5 units above the reference
        // centre.
        Vector3 spawnPosition = referenceObject.position + Vector3.up * (referenceObject.GetComponent<SpriteRenderer>().bounds.size.y / 2f + article.GetComponent<SpriteRenderer>().bounds.size.y / 2f);
        GameObject clone = Instantiate(article, spawnPosition, Quaternion.identity);

        BoxCollider2D boxCollider = clone.GetComponent<BoxCollider2D>();
        if (boxCollider == null)
        {
            boxCollider = clone.AddComponent<BoxCollider2D>();
        }
        // The clone passes through otherCollider but still collides with everything else.
        Physics2D.IgnoreCollision(boxCollider, otherCollider, true);

        Rigidbody2D rb = clone.GetComponent<Rigidbody2D>();
        if (rb == null)
        {
            rb = clone.AddComponent<Rigidbody2D>();
        }
        rb.gravityScale = 1.0f;

        // The direction is anywhere on the full circle, and the speed is between 5 and 10 units
        // per second.
        float angle = UnityEngine.Random.Range(0f, 360f) * Mathf.Deg2Rad;
        Vector2 launchDirection = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
        float launchForce = UnityEngine.Random.Range(5f, 10f);
        rb.velocity = launchDirection * launchForce;

        // Each clone gets its own material carrying the current bounciness value.
        PhysicsMaterial2D material = new PhysicsMaterial2D();
        material.bounciness = bounciness;
        boxCollider.sharedMaterial = material;


        displayed += 1;
    }

    public void reset() 
    {
        displayed = 0;
    }
}
