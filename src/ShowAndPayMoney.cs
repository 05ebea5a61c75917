using UnityEngine;

/// <summary>
/// Draws money and spend totals as up to three digit sprites each, removing the previous digits
/// first.
/// </summary>
public class ShowAndPayMoney : MonoBehaviour
{

    public GameObject digitPrefab; // Reference to the prefab

    public Transform spawnPoint1; // First spawn position for the 100 digit
    public Transform spawnPoint2; // Second spawn position for the 10 digit and first digit

    public Sprite[] digitSprites; // SpriteArray for the numbers

    public void createDigits()
    {
        // Slots 0 to 2 hold money digits and 3 to 5 the spend digits, so the old sprites are
        // cleared before drawing.
        for (int i = 0; i < displayedDigits.Length; i++)
        {
            if (displayedDigits[i] != null)
            {
                Destroy(displayedDigits[i]);
                displayedDigits[i] = null;
            }
        }

        
        PlayerValues playerValues = GetComponent<PlayerValues>();
        if (playerValues == null)
        {
            return;
        }

        int num = playerValues.money; // The number to display
        Debug.Log(num);

        // Display the numbers at the specified spawn points
        if (num / 100 != 0)
        {
            InstantiateDigitMoneyShow(num / 100, 0);
        }
        num %= 100;
        // The tens digit also shows when zero if hundreds were drawn: 105 shows 1, 0, 5.
        if (num / 10 != 0 || playerValues.money >= 100)
        {
            InstantiateDigitMoneyShow(num / 10, 1);
        }
        // The ones digit is always drawn, so 0 shows as "0".
        InstantiateDigitMoneyShow(num % 10, 2);

        num = playerValues.getMoneySpent();

        // Display the numbers at the specified spawn points
        if (num / 100 != 0)
        {
            InstantiateDigitMoneyToSpend(num / 100, 0);
        }
        num %= 100;
        // Same rule as for money: a zero tens digit shows only above 99.
        if (num / 10 != 0 || playerValues.getMoneySpent() >= 100)
        {
            InstantiateDigitMoneyToSpend(num / 10, 1);
        }
        InstantiateDigitMoneyToSpend(num % 10, 2);
    }
    private float distanceBetweenDigits = 1f; // Distance between each digit

    private GameObject[] displayedDigits = new GameObject[6];

    private void InstantiateDigitMoneyShow(int digit, int positionIndex)
    {
        // Negative money gives negative digits, which fail this range check and draw nothing.
        if (digit >= 0 && digit < digitSprites.Length)
        {
            // Instantiate the prefab at the specified spawn point
            GameObject digitObject = Instantiate(digitPrefab, spawnPoint1.position + Vector3.right * positionIndex * distanceBetweenDigits, Quaternion.identity);

            // Access the SpriteRenderer attached to the instantiated object
            SpriteRenderer spriteRenderer = digitObject.GetComponent<SpriteRenderer>();

            // Set the Sprite based on the numeric value
            spriteRenderer.sprite = digitSprites[digit];

            // Store a reference so the digit can be removed on the next update
            displayedDigits[positionIndex] = digitObject;
        }
    }

    private void InstantiateDigitMoneyToSpend(int digit, int positionIndex)
    {
        if (digit >= 0 && digit < digitSprites.Length)
        {
            // Instantiate the prefab at the specified spawn point
            GameObject digitObject = Instantiate(digitPrefab, spawnPoint2.position + Vector3.right * positionIndex * distanceBetweenDigits, Quaternion.identity);

            // Access the SpriteRenderer attached to the instantiated object
            SpriteRenderer spriteRenderer = digitObject.GetComponent<SpriteRenderer>();

            // Set the Sprite based on the numeric value
            spriteRenderer.sprite = digitSprites[digit];

            // Store a reference so the digit can be removed on the next update
            displayedDigits[positionIndex + 3] = digitObject;
        }
    }
}
