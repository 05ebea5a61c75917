/*
 * Keeps a three-member family's state: who they are, their health, their hunger and two neglect
 * counters. It also holds money and each member's choice to pay for food or medicine. Enum values
 * double as prices: a member's family value is their food cost and their health value is their
 * medicine cost. getMoneySpent prices the current choices. update_game then advances one turn:
 * feeding, then health, then clearing the choices. All arrays are parallel and indexed by member.
 */
using UnityEngine;

public class PlayerValues : MonoBehaviour
{
    public enum family_members { WIFE = 10, BOY = 6, GIRL = 5 };
    public enum health_state { HEALTHY = 0, OKAY = 1, SICK = 10, DEAD = -1 };
    public enum food_state { FULL = 0, OKAY = 1, STARVING = 2};

    public family_members[] family = new family_members[3] { family_members.WIFE, family_members.BOY, family_members.GIRL };
    public health_state[] family_health = new health_state[3];
    public food_state[] family_food = new food_state[3];

    public bool[] pay_food = new bool[3];
    public bool[] pay_medicine = new bool[3];

    public int[] no_food_counter = new int[3];
    public int[] no_medicine_counter = new int[3];

    public int money;

    /// <summary>
    /// Prices the choices as they stand, so it must be read before update_game clears them.
    /// </summary>
    public int getMoneySpent()
    {
        return get_food_cost() + get_medical_cost();
    }
    /// <summary>
    /// Base cost of 10, plus the enum value of each living member whose food is paid, minus 1 for
    /// the boy. Feeding all three costs 10 + 10 + 5 + 5 = 30.
    /// </summary>
    private int get_food_cost()
    {
        int money = 10;
        for (int i = 0; i < family.Length; i++)
        {
            if(family_health[i] != health_state.DEAD)
            {
                if (pay_food[i])
                {
                    money += (int)family[i];
                }
                if (pay_food[i] && family[i] == family_members.BOY)
                {
                    money -= 1;
                }
            }
        }
        return money;
    }

    /// <summary>
    /// Adds the health value of each living member whose medicine is paid. OKAY costs 1 - 1 = 0,
    /// SICK costs 10 and HEALTHY costs 0, so paying for one sick and one okay member costs 10.
    /// </summary>
    private int get_medical_cost()
    {
        int money = 0;
        for (int i = 0; i < family_health.Length; i++)
        {
            if(family_health[i] != health_state.DEAD) 
            { 
                if (pay_medicine[i]) // Joa, da spendieren wir Geld
                {
                    money += (int)family_health[i];
                }
                if (pay_medicine[i] && family_health[i] == health_state.OKAY)
                {
                    money -= 1;
                }
            }
        }
        return money;
    }

    /// <summary>
    /// Food runs before medicine, so a member who starves this turn is already DEAD and is skipped
    /// by the medicine step. reset runs last so the next turn starts with nothing paid.
    /// </summary>
    public void update_game()
    {
        update_food();
        update_medicine();
        reset();
    }

    private void reset()
    {
        for(int i = 0; i < pay_food.Length; i++)
        {
            pay_food[i] = false;
            pay_medicine[i] = false;
        }
    }

    private void update_food()
    {
        for(int i = 0; i < pay_food.Length; i++) 
        {
            // Dead members are skipped, so their counters and states stay frozen.
            if(family_health[i] != health_state.DEAD)
            {
                // Update counters of family members depending if money is paid or not for those
                if (pay_food[i])
                {
                    no_food_counter[i] = 0;
                }
                else
                {
                    no_food_counter[i] += 1;
                }

                // Set food state accordingly
                if (no_food_counter[i] > 5)
                {
                    family_health[i] = health_state.DEAD;
                }
                else if (no_food_counter[i] > 3)
                {
                    family_food[i] = food_state.STARVING;
                }
                else if (no_food_counter[i] > 1)
                {
                    family_food[i] = food_state.OKAY;
                }
                else
                {
                    family_food[i] = food_state.FULL;
                }
            }
        }
    }

    private void update_medicine()
    {
        for (int i = 0; i < pay_medicine.Length; i++)
        {
            if (family_health[i] != health_state.DEAD)
            {
                // A healthy member has a one-in-three chance of turning SICK, since
                // Random.Range(0, 3) returns 0, 1 or 2. Their medicine counter is not touched.
                if (family_health[i] == health_state.HEALTHY) // add a little die roll if the guy will get sick
                {
                    if (Random.Range(0, 3) == 1)
                    {
                        family_health[i] = health_state.SICK;
                    }
                }
                else
                {
                    // Update counters of family members depending if money is paid or not for those
                    if (pay_medicine[i])
                    {
                        no_medicine_counter[i] = 0;
                    }
                    else
                    {
                        no_medicine_counter[i] += 1;
                    }

                    // Set health state accordingly
                    if (no_medicine_counter[i] > 3)
                    {
                        family_health[i] = health_state.DEAD;
                    }
                    else
                    {
                        family_health[i] = health_state.HEALTHY;
                    }
                }   
            }
        }
    }
}
