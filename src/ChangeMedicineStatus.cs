/*
 * Toggles one row's medicine payment flag on each click, writes it into the shared pay_medicine
 * array on the coin's PlayerValues and swaps the sprite to match. Start reads the starting flag
 * from pay_medicine at row, so row must be set, in the inspector or through setRow, before Start
 * runs. After every click the coin's ShowAndPayMoney is asked to redraw its money digits.
 */
using UnityEngine;

public class ChangeMedicineStatus : MonoBehaviour
{
    public Sprite wantsMedicineSprite;
    public Sprite dontWantsMedicineSprite;
    public GameObject coin;
    private bool wantsMedicine;
    public int row;

    private void Start()
    {
        wantsMedicine = coin.GetComponent<PlayerValues>().pay_medicine[row];
    }

    private void OnMouseUp()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        // If the renderer or either sprite is missing, the flag stays unchanged, but the money
        // display below is still redrawn.
        if (spriteRenderer != null && wantsMedicineSprite != null && dontWantsMedicineSprite != null)
        {
            // Toggle the boolean value
            wantsMedicine = !wantsMedicine;

            // Update the Sprite based on the boolean value
            if (wantsMedicine)
            {
                spriteRenderer.sprite = wantsMedicineSprite;
            }
            else
            {
                spriteRenderer.sprite = dontWantsMedicineSprite;
            }

            // Writing back to the shared array lets other readers of pay_medicine see the choice;
            // row must be a valid index into it.
            coin.GetComponent<PlayerValues>().pay_medicine[row] = wantsMedicine;
        }
        ShowAndPayMoney showAndPayMoney = coin.GetComponent<ShowAndPayMoney>();
        if (showAndPayMoney != null)
        {
            showAndPayMoney.createDigits();
        }

    }

    // Returns the current state
    public bool getWantsMedicine()
    {
        return wantsMedicine;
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
