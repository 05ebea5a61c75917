/*
 * Toggles one row's food payment flag on each click, writes it into the shared pay_food array on
 * the coin's PlayerValues and swaps the sprite to match. Start reads the starting flag from
 * pay_food at row, so row must be set, in the inspector or through setRow, before Start runs.
 * After every click the coin's ShowAndPayMoney is asked to redraw its money digits.
 */
using UnityEngine;

public class ChangeFoodStatus : MonoBehaviour
{
    public Sprite wantsFoodSprite;
    public Sprite dontWantsFoodSprite;
    public GameObject coin;
    private bool wantsFood;
    public int row;

    private void Start()
    {
        wantsFood = coin.GetComponent<PlayerValues>().pay_food[row];
    }

    private void OnMouseUp()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        // If the renderer or either sprite is missing, the flag stays unchanged, but the money
        // display below is still redrawn.
        if (spriteRenderer != null && wantsFoodSprite != null && dontWantsFoodSprite != null)
        {
            // Toggle the boolean value
            wantsFood = !wantsFood;

            // Update the Sprite based on the boolean value
            if (wantsFood)
            {
                spriteRenderer.sprite = wantsFoodSprite;
            }
            else
            {
                spriteRenderer.sprite = dontWantsFoodSprite;
            }

            // Writing back to the shared array lets other readers of pay_food see the choice; row
            // must be a valid index into it.
            coin.GetComponent<PlayerValues>().pay_food[row] = wantsFood;
        }
        ShowAndPayMoney showAndPayMoney = coin.GetComponent<ShowAndPayMoney>();
        if (showAndPayMoney != null)
        {
            showAndPayMoney.createDigits();
        }

    }

    // Returns the current state
    public bool getWantsFood()
    {
        return wantsFood;
    }

    /// <summary>
    /// Only changes which entry later clicks write to; the local flag read in Start is not loaded
    /// again.
    /// </summary>
    public void setRow(int index)
    {
        row = index;
    }
}
