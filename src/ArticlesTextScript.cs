/*
 * Holds one object reference set in the inspector and has no behaviour of its own.
 */
using UnityEngine;

public class ArticlesTextScript : MonoBehaviour
{
    public GameObject targetObject;
}
