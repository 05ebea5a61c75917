/*
 * Runs an in-game clock counted in minutes from startTimeHour to endTimeHour, advancing one minute
 * per real second once start is set, and redraws it every frame as five sprite objects laid out
 * HH:MM. When the end time is first reached it switches camera, loads values, ends the day and
 * spawns the money digits in that order, then sets ended so this happens once; the clock keeps
 * running afterward.
 */
using UnityEngine;

public class TimeDisplay : MonoBehaviour
{
    public GameObject digitPrefab;
    public GameObject colonPrefab;
    public Transform spawnPoint;
    public Sprite[] digitSprites;
    public Sprite colonSprite;
    private float endTime;
    private float currentTime;
    public float startTimeHour;
    public float endTimeHour;

    private GameObject[] displayedDigits = new GameObject[5];
    private float distanceBetweenDigits = 0.7f;
    public bool ended = false;
    public bool start = false;

    void Start()
    {
        // Hours become minutes, e.g. startTimeHour 8 gives 480; endTime is only set here, so later
        // edits to endTimeHour have no effect.
        currentTime = startTimeHour * 60f;
        endTime = endTimeHour * 60f;
    }

    void Update()
    {
        if (!start)
        {
            // Until started the time is pinned to the start hour each frame and nothing is drawn.
            currentTime = startTimeHour * 60f;
            return;
        }

        // Adding real seconds as minutes makes one second of play one clock minute.
        currentTime += Time.deltaTime;
        if (currentTime >= endTime && !ended)
        {
            EndDay endDay = GetComponent<EndDay>();

            SwitchCam switchCam = GetComponent<SwitchCam>();

            if (switchCam != null)
            {
                switchCam.OnMouseDown();
            }

            // LoadValues comes from endDay.gameObj and runs before endDay.endDay().
            LoadValues loadValues = endDay != null ? endDay.gameObj.GetComponent<LoadValues>() : null;

            if (loadValues != null)
            {
                loadValues.load();
            }

            if (endDay != null)
            {
                endDay.endDay();
            }

            // An object tagged "Coin" must exist, or FindWithTag returns null and this line
            // throws.
            ShowAndPayMoney moneyDigit = GameObject.FindWithTag("Coin").GetComponent<ShowAndPayMoney>();

            if (moneyDigit != null)
            {
                moneyDigit.createDigits();
            }

            ended = true;
        }
        UpdateTimeDisplay();
    }

    void UpdateTimeDisplay()
    {
        // For example 545.7 gives hours 9 and minutes 5 (545.7 % 60 = 5.7), drawn as 0, 9, colon,
        // 0, 5.
        int hours = Mathf.FloorToInt(currentTime / 60f);
        int minutes = Mathf.FloorToInt(currentTime % 60f);

        // Destroy previous digits
        foreach (GameObject digit in displayedDigits)
        {
            if (digit != null)
            {
                // All five objects are destroyed and rebuilt every frame.
                Destroy(digit);
            }
        }

        // Instantiate new digit prefabs
        displayedDigits[0] = InstantiateDigitPrefab(hours / 10, 0);
        displayedDigits[1] = InstantiateDigitPrefab(hours % 10, 1);
        displayedDigits[2] = InstantiateColonPrefab(2);
        displayedDigits[3] = InstantiateDigitPrefab(minutes / 10, 3);
        displayedDigits[4] = InstantiateDigitPrefab(minutes % 10, 4);
    }

    GameObject InstantiateDigitPrefab(int digit, int positionIndex)
    {
        // A digit with no matching sprite spawns nothing and leaves its slot null.
        if (digit >= 0 && digit < digitSprites.Length)
        {
            // Each slot is offset 0.7 to the right per index, so slot 3 sits 2.1 units right of
            // spawnPoint.
            GameObject digitObject = Instantiate(digitPrefab, spawnPoint.position + Vector3.right * positionIndex * distanceBetweenDigits, Quaternion.identity);
            digitObject.GetComponent<SpriteRenderer>().sprite = digitSprites[digit];
            return digitObject;
        }
        return null;
    }

    GameObject InstantiateColonPrefab(int positionIndex)
    {
        if (colonPrefab != null)
        {
            GameObject colonObject = Instantiate(colonPrefab, spawnPoint.position + Vector3.right * positionIndex * distanceBetweenDigits, Quaternion.identity);
            colonObject.GetComponent<SpriteRenderer>().sprite = colonSprite;
            return colonObject;
        }
        return null;
    }
}
