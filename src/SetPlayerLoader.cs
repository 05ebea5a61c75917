/*
 * On click, makes this object the source that the Coin-tagged object's LoadValues copies from. An
 * object tagged "Coin" must exist.
 */
using UnityEngine;

public class SetPlayerLoader : MonoBehaviour
{
    public void OnMouseDown()
    {
		LoadValues loadValues = GameObject.FindWithTag("Coin").GetComponent<LoadValues>();
        if(loadValues != null)
        {
            loadValues.source = gameObject;
        }
    }
}
