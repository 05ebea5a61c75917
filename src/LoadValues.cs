/*
 * Copies family and money state from the PlayerValues on source into the PlayerValues on this
 * object, element by element into the existing arrays. SetPlayerLoader sets source on the Coin
 * object's LoadValues. SaveProgress calls load on the level objects whose names match the next
 * level. Each destination array must be at least as long as its source array.
 */
using UnityEngine;

public class LoadValues : MonoBehaviour
{
    public GameObject source;

    public void load()
    {
        PlayerValues sourceScript = source.GetComponent<PlayerValues>();
        PlayerValues destinationScript = gameObject.GetComponent<PlayerValues>();

        // A missing PlayerValues on either side skips the load entirely, including money.
        if (sourceScript == null || destinationScript == null)
            return;

        // Copies members, health, food states and both counters. pay_food and pay_medicine are not
        // copied, so the destination keeps its own payment choices.
        copy_members(sourceScript, destinationScript);
        copy_health(sourceScript, destinationScript);
        copy_food(sourceScript, destinationScript);
        copy_food_counter(sourceScript, destinationScript);
        copy_medicine_counter(sourceScript, destinationScript);

		// money is a single int and is assigned directly.
		destinationScript.money = sourceScript.money;
    }


    private void copy_members(PlayerValues sourceScript, PlayerValues destinationScript)
    {
        for (int i = 0; i < sourceScript.family.Length; i++)
        {
            destinationScript.family[i] = sourceScript.family[i];
        }
    }

    private void copy_health(PlayerValues sourceScript, PlayerValues destinationScript)
    {
        for (int i = 0; i < sourceScript.family_health.Length; i++)
        {
            destinationScript.family_health[i] = sourceScript.family_health[i];
        }
    }

    private void copy_food(PlayerValues sourceScript, PlayerValues destinationScript)
    {
        for (int i = 0; i < sourceScript.family_food.Length; i++)
        {
            destinationScript.family_food[i] = sourceScript.family_food[i];
        }
    }

    private void copy_food_counter(PlayerValues sourceScript, PlayerValues destinationScript)
    {
        for (int i = 0; i < sourceScript.no_food_counter.Length; i++)
        {
            destinationScript.no_food_counter[i] = sourceScript.no_food_counter[i];
        }
    }

    private void copy_medicine_counter(PlayerValues sourceScript, PlayerValues destinationScript)
    {
        for (int i = 0; i < sourceScript.no_medicine_counter.Length; i++)
        {
            destinationScript.no_medicine_counter[i] = sourceScript.no_medicine_counter[i];
        }
    }
}
