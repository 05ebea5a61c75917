/*
 * Waits until the only enabled camera in the scene is the one named "Recap camera", then copies
 * the family health, member and food values from a PlayerValues on the same object and spawns icon
 * prefabs in front of that camera. Three rows (wife, boy, girl) are laid out at fixed viewport
 * heights. Each row gets a health state icon. A member who is not dead also gets a food state
 * icon, a food button and, unless healthy, a medicine button, and each button is told its row
 * index. The shown flag makes this happen at most once.
 */
using UnityEngine;

public class ShowIconsScript : MonoBehaviour
{
    public GameObject healthPrefab;

    public GameObject foodPrefab;

    public GameObject girlPrefab;

    public GameObject boyPrefab;

    public GameObject wifePrefab;

    public GameObject healthyPrefab;

    public GameObject okayPrefab;

    public GameObject sickPrefab;

    public GameObject deadPrefab;

    public GameObject fullPrefab;

    public GameObject starvingPrefab;

    public bool shown = false;
    private int[] family_health = new int[3];
    private int[] family_members = new int[3];
    private int[] family_food = new int[3];
    void Update()
    {
        if (shown) { return; }

        // Proceeds only if every enabled camera found is named "Recap camera" and at least one is;
        // any other enabled camera ends this frame's check, and with several recap cameras the
        // last one found is used.
        Camera[] cameras = GameObject.FindObjectsOfType<Camera>();
        Camera recapCamera = null;
        foreach (Camera cam in cameras)
        {
            if (cam.name != "Recap camera" && cam.enabled)
            {
                return;
            }
            else if (cam.name == "Recap camera" && cam.enabled)
            {
                recapCamera = cam;
            }
        }
        if (recapCamera == null) { return; }
        // Set before PlayerValues is looked up, so if that component is missing no icons are drawn
        // and the check is never retried.
        shown = true;

        // Check if playervalues exists
        PlayerValues playerValues = GetComponent<PlayerValues>();
        if (playerValues == null) { return; }

        // Update variables
        for (int i = 0; i < family_health.Length; i++)
        {
            // Values are cast to int so they can be compared with the int casts of PlayerValues'
            // state enums; indices 0 to 2 are read, so its arrays need at least three entries.
            family_health[i] = (int)playerValues.family_health[i];
        }
        for (int i = 0; i < family_members.Length; i++)
        {
            family_members[i] = (int)playerValues.family[i];
        }
        for (int i = 0; i < family_food.Length; i++)
        {
            family_food[i] = (int)playerValues.family_food[i];
        }

        renderIcons(recapCamera);
    }

    private void renderIcons(Camera camera)
    {
        Vector3 iconLocation;

        //icons for alive wife, boy, and girl
        float iconHeight = 0.6f;

        // A z of 12 is the distance in world units in front of the camera, so every icon lands on
        // one plane; x 0.3 is the portrait column.
        iconLocation = camera.ViewportToWorldPoint(new Vector3(0.3f, iconHeight, 12));
        Instantiate(wifePrefab, iconLocation, Quaternion.identity);

        iconLocation = camera.ViewportToWorldPoint(new Vector3(0.3f, iconHeight - 0.15f, 12));
        Instantiate(boyPrefab, iconLocation, Quaternion.identity);

        iconLocation = camera.ViewportToWorldPoint(new Vector3(0.3f, iconHeight - 0.3f, 12));
        Instantiate(girlPrefab, iconLocation, Quaternion.identity);

        Vector3 healthLocation;
        Vector3 foodLocation;
        float foodHealthXPos;
        float foodHealthHeight;
        // Columns per row: health state at x 0.45, food state at 0.6, medicine button at 0.75 and
        // food button at 0.8.
        for (int i = 2; i >= 0; i--)
        {
            //icons for healthy, ok, sick or dead
            foodHealthXPos = 0.45f;
            // Each row sits 0.15 lower per index: 0 at 0.6 (wife), 1 at 0.45 (boy) and 2 at 0.3
            // (girl), matching the portraits above.
            foodHealthHeight = iconHeight - (i * 0.15f);
            // A value outside the health states draws no health icon.
            if (family_health[i] == (int)PlayerValues.health_state.HEALTHY)
            {
                iconLocation = camera.ViewportToWorldPoint(new Vector3(foodHealthXPos, foodHealthHeight, 12));
                Instantiate(healthyPrefab, iconLocation, Quaternion.identity);
            }

            else if (family_health[i] == (int)PlayerValues.health_state.OKAY)
            {
                iconLocation = camera.ViewportToWorldPoint(new Vector3(foodHealthXPos, foodHealthHeight, 12));
                Instantiate(okayPrefab, iconLocation, Quaternion.identity);
            }

            else if (family_health[i] == (int)PlayerValues.health_state.SICK)
            {
                iconLocation = camera.ViewportToWorldPoint(new Vector3(foodHealthXPos, foodHealthHeight, 12));
                Instantiate(sickPrefab, iconLocation, Quaternion.identity);
            }

            else if (family_health[i] == (int)PlayerValues.health_state.DEAD)
            {
                iconLocation = camera.ViewportToWorldPoint(new Vector3(foodHealthXPos, foodHealthHeight, 12));
                Instantiate(deadPrefab, iconLocation, Quaternion.identity);
            }

            // icons for full, ok, or hungry
            if (family_health[i] != (int)PlayerValues.health_state.DEAD)
            { // hide food icon if the person is dead
                foodHealthXPos = 0.6f;
                // A value outside the food states draws no food icon.
                if (family_food[i] == (int)PlayerValues.food_state.FULL)
                {
                    iconLocation = camera.ViewportToWorldPoint(new Vector3(foodHealthXPos, foodHealthHeight, 12));
                    Instantiate(fullPrefab, iconLocation, Quaternion.identity);
                }

                else if (family_food[i] == (int)PlayerValues.food_state.OKAY)
                {
                    iconLocation = camera.ViewportToWorldPoint(new Vector3(foodHealthXPos, foodHealthHeight, 12));
                    // The food OKAY state reuses the same okayPrefab as the health OKAY state.
                    Instantiate(okayPrefab, iconLocation, Quaternion.identity);
                }

                else if (family_food[i] == (int)PlayerValues.food_state.STARVING)
                {
                    iconLocation = camera.ViewportToWorldPoint(new Vector3(foodHealthXPos, foodHealthHeight, 12));
                    Instantiate(starvingPrefab, iconLocation, Quaternion.identity);
                }

                healthLocation = camera.ViewportToWorldPoint(new Vector3(0.75f, foodHealthHeight, 12));
                foodLocation = camera.ViewportToWorldPoint(new Vector3(0.8f, foodHealthHeight, 12));

                // The medicine button appears only for members who are neither healthy nor dead,
                // because dead rows never reach this block.
                if (family_health[i] != (int)PlayerValues.health_state.HEALTHY)
                {
                    GameObject healthIcon = Instantiate(healthPrefab, healthLocation, Quaternion.identity);
                    ChangeMedicineStatus changeMedicineStatus = healthIcon.GetComponent<ChangeMedicineStatus>();
                    // Hands the button its row index i, the same family slot as the icons beside
                    // it; the prefab must carry ChangeMedicineStatus or GetComponent returns null
                    // and this call throws.
                    changeMedicineStatus.setRow(i);
                }

                GameObject foodIcon = Instantiate(foodPrefab, foodLocation, Quaternion.identity);
                ChangeFoodStatus changeFoodStatus = foodIcon.GetComponent<ChangeFoodStatus>();
                // As with the medicine button, foodPrefab must carry ChangeFoodStatus for this
                // call to succeed.
                changeFoodStatus.setRow(i);
            }


        }


    }
}
