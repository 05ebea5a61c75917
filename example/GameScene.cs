using System.Linq;
using UnityEngine;
using Rating = ArticleValuesScript.evaluation;

/// <summary>
/// Does the engine's part: builds the game's scene in the stand-in, with the objects joined as the
/// scripts expect, and acts as a player would. One camera a view, the views far apart. Sprites are
/// blank placeholders; the digit sprites are named "0" to "9" so the digits shown can be read.
/// </summary>
public class GameScene
{
    public GameObject play, options, quit, levelManager, stack, desk, accepted, rejected, clock, book, back, letter;
    public GameObject coin, moneyPoint, spendPoint, proceed;
    /// <summary>The map nodes Level 1, Level 2, Level 4a and Level 4b.</summary>
    public GameObject[] nodes;
    GameObject articleView, openLetter;

    Sprite[] digitSprites = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();

    /// <summary>Builds the scene into an empty stand-in; the first frame has not run yet.</summary>
    public static GameScene Load()
    {
        Engine.NewScene();
        Random.InitState(7);
        return new GameScene();
    }

    GameScene()
    {
        levelManager = new GameObject("Level manager");
        BuildMenu(-200);
        BuildRecap(100);
        BuildDesk(0);
        BuildMap(-100);
        View(200, "Good camera");
        View(300, "Bad camera");
        new GameObject("Cameras").AddComponent<SetUpCameras>();
    }

    void BuildMenu(float x)
    {
        View(x, "Menu camera");
        GameObject menu = Place("Menu", x, 0);
        play = Button("Play", 0, 1.5f, 3, 1, menu.transform);
        play.AddComponent<SwitchCam>().cameraNameToSwitchTo = "Level camera";
        play.AddComponent<PlaySound>();
        play.AddComponent<AudioSource>();
        options = Button("Options", 0, 0, 3, 1, menu.transform);
        options.AddComponent<ShowOptions>().menuPrefab = Engine.Prefab(Picture("Options panel", 0, 0, 4, 3));
        quit = Button("Quit", 0, -1.5f, 3, 1, menu.transform);
        quit.AddComponent<Quit>();
    }

    void BuildMap(float x)
    {
        View(x, "Level camera");
        LevelManager manager = levelManager.AddComponent<LevelManager>();
        string[] names = { "Level 1", "Level 2", "Level 4a", "Level 4b" };
        float[,] places = { { -6, -2 }, { -2, 0 }, { 3, 2 }, { 3, -2 } };
        nodes = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject node = nodes[i] = Button(names[i], x + places[i, 0], places[i, 1], 1, 1);
            node.tag = "level";
            TextManager text = node.AddComponent<TextManager>();
            text.dayText = Picture("Day text", 0, 0.8f, 1, 0.3f, node.transform);
            text.number = Picture("Number", 0, -0.8f, 0.3f, 0.3f, node.transform);
            text.path = Picture("Path", 0.8f, 0, 0.5f, 0.1f, node.transform);
            SetLevel setLevel = node.AddComponent<SetLevel>();
            setLevel.level = i + 1;
            setLevel.spawnPoint = stack;
            node.AddComponent<SetPlayerLoader>();
            node.AddComponent<SwitchCam>().cameraNameToSwitchTo = "Main Camera";
            ArticleInfo info = node.AddComponent<ArticleInfo>();
            info.referenceObject = GameObject.Find("Reference").transform;
            info.otherCollider = stack.GetComponent<Collider2D>();
            info.articles = new[] { Article(i + 1, "A", 0, Rating.NEGATIVE), Article(i + 1, "B", 2, Rating.POSITIVE) };
            node.AddComponent<PlayerValues>();
            node.AddComponent<LoadValues>().source = coin;
        }
        // The first day starts with some money and a sick girl.
        PlayerValues first = nodes[0].GetComponent<PlayerValues>();
        first.money = 30;
        first.family_health[2] = PlayerValues.health_state.SICK;
        manager.level1 = nodes[0];
        manager.level2 = nodes[1];
        manager.level4a = nodes[2];
        manager.level4b = nodes[3];
        manager.string1 = Picture("String 1", x - 4, -1, 3, 0.1f);
        manager.string3a = Picture("String 3a", x + 0.5f, 1, 4, 0.1f);
        manager.string3b = Picture("String 3b", x + 0.5f, -1, 4, 0.1f);
    }

    /// <summary>An article prefab whose page <paramref name="page"/> is rated wrong at first.</summary>
    GameObject Article(int day, string label, int page, Rating right)
    {
        string name = "Day " + day + " article " + label;
        GameObject article = Button(name, 0, 0, 1, 1.4f);
        article.AddComponent<Rigidbody2D>();
        ArticleValuesScript values = article.AddComponent<ArticleValuesScript>();
        values.correct[page] = right;
        GameObject[][] alternatives = new GameObject[5][];
        for (int i = 0; i < 5; i++)
        {
            alternatives[i] = new[] { "positive", "neutral", "negative" }
                .Select(rating => Engine.Prefab(Picture(name + " page " + (i + 1) + " " + rating, 0, 0, 1, 1.4f))).ToArray();
        }
        values.text = alternatives.Select(a => a[1]).ToArray();
        article.AddComponent<ArticlesTextScript>().targetObject = desk;
        (values.alt1, values.alt2, values.alt3, values.alt4, values.alt5) = (alternatives[0], alternatives[1], alternatives[2], alternatives[3], alternatives[4]);
        article.AddComponent<CopyArticleValues>();
        article.AddComponent<DragAndDrop>();
        Assignment assignment = article.AddComponent<Assignment>();
        Engine.Set(assignment, "accepted", accepted);
        Engine.Set(assignment, "rejected", rejected);
        Engine.Set(article.AddComponent<OpenButDontDestroy>(), "objectPrefab", articleView);
        article.AddComponent<PlaySound>();
        article.AddComponent<AudioSource>();
        Resize resize = article.AddComponent<Resize>();
        Engine.Set(resize, "multiplierOfTheMinimum", 0.5f);
        Engine.Set(resize, "multiplierOfTheMaximum", 1.5f);
        Engine.Set(resize, "gameObj", desk);
        Engine.Set(article.AddComponent<Rotate>(), "multiplierOfTheRotate", 1f);
        return Engine.Prefab(article);
    }

    void BuildDesk(float x)
    {
        View(x, "Main Camera").tag = "MainCamera";
        desk = Picture("Desk", x, 0, 16, 10);
        desk.transform.position = new Vector3(x, 0, 1);
        stack = Button("Stack", x - 6, 3, 2, 1.5f);
        stack.AddComponent<SpawnArticle>();
        Picture("Reference", x - 3, -3, 2, 1);
        accepted = Button("Accepted", x + 6, -2.5f, 3, 3);
        rejected = Button("Rejected", x + 6, 2.5f, 3, 3);
        articleView = ArticleView();

        clock = Place("Clock", x - 1.4f, 4);
        clock.tag = "Clock";
        TimeDisplay time = clock.AddComponent<TimeDisplay>();
        time.digitPrefab = Engine.Prefab(Picture("Clock digit", 0, 0, 0.6f, 0.8f));
        time.colonPrefab = Engine.Prefab(Picture("Clock colon", 0, 0, 0.2f, 0.8f));
        time.spawnPoint = clock.transform;
        time.digitSprites = digitSprites;
        time.colonSprite = new Sprite { name = ":" };
        time.startTimeHour = 9;
        time.endTimeHour = 17;
        clock.AddComponent<EndDay>().gameObj = coin;
        clock.AddComponent<SwitchCam>().cameraNameToSwitchTo = "Recap camera";

        book = Button("Book", x - 6, -3, 2, 1.5f);
        OpenBook openBook = book.AddComponent<OpenBook>();
        foreach ((string field, float value) in new[] { ("height", 8f), ("width", 6f), ("dropPosX", x - 6), ("dropPosY", -3f), ("dropMultiplier", 0.25f) })
        {
            Engine.Set(openBook, field, value);
        }
        back = Button("Back", x - 7.5f, -4.3f, 1.5f, 0.8f);
        back.AddComponent<ResetLevels>();
        back.AddComponent<SwitchCam>().cameraNameToSwitchTo = "Level camera";

        // The letter: its open form spawns its closed form back where the letter lay.
        Vector3 letterPlace = new Vector3(x + 2.5f, -4);
        openLetter = Button("Open letter", 0, 0, 4, 3);
        openLetter.AddComponent<CopyArticleValues>();
        ClosePapers close = openLetter.AddComponent<ClosePapers>();
        Engine.Set(close, "objectPrefab", Engine.Prefab(Letter(letterPlace)));
        Engine.Set(close, "spawnPosition", letterPlace);
        Engine.Prefab(openLetter);
        letter = Letter(letterPlace);

        ArticleSpriteScript decorations = new GameObject("Decorations").AddComponent<ArticleSpriteScript>();
        decorations.prefab = Engine.Prefab(Picture("Coffee cup", 0, 0, 0.8f, 0.8f));
        decorations.targetObject = desk.transform;
        decorations.relativePositions = new[] { new Vector3(-7, 4), new Vector3(7, -4.3f) };
    }

    GameObject Letter(Vector3 place)
    {
        GameObject closed = Button("Letter", place.x, place.y, 1.5f, 1);
        Engine.Set(closed.AddComponent<OpenPapers>(), "objectPrefab", openLetter);
        return closed;
    }

    /// <summary>
    /// The opened article: two page places, the page and close buttons and the rating circles, which
    /// lie two levels below the view.
    /// </summary>
    GameObject ArticleView()
    {
        GameObject view = new GameObject("Article view");
        ArticleValuesScript values = view.AddComponent<ArticleValuesScript>();
        values.text = new GameObject[5];
        (values.alt1, values.alt2, values.alt3, values.alt4, values.alt5) = (new GameObject[3], new GameObject[3], new GameObject[3], new GameObject[3], new GameObject[3]);
        view.AddComponent<CopyArticleValues>();
        view.AddComponent<ShowPages>();
        Place("leftPage", -1.2f, 0.3f, view.transform);
        Place("rightPage", 1.2f, 0.3f, view.transform);
        Button("Next", 2.4f, -1.5f, 0.5f, 0.5f, view.transform).AddComponent<NextPage>();
        Button("Previous", -2.4f, -1.5f, 0.5f, 0.5f, view.transform).AddComponent<PreviousPage>();
        Button("Close", 2.4f, 1.8f, 0.5f, 0.5f, view.transform).AddComponent<CloseParent>();
        Button("Discard", -2.4f, 1.8f, 0.5f, 0.5f, view.transform).AddComponent<DestroyParent>();
        foreach ((string group, string suffix, float side) in new[] { ("Ratings", "", -1.2f), ("Ratings right", "_r", 1.2f) })
        {
            Transform circles = Place(group, side, -1.5f, view.transform).transform;
            circles.localPosition = new Vector3(side, -1.5f, -1);
            string[] ratings = { "positive", "neutral", "negative" };
            for (int i = 0; i < 3; i++)
            {
                Button("Circle_" + ratings[i] + suffix, (i - 1) * 0.6f, 0, 0.4f, 0.4f, circles).AddComponent<ChangeText>();
            }
        }
        return Engine.Prefab(view);
    }

    void BuildRecap(float x)
    {
        View(x, "Recap camera");
        coin = Picture("Coin", x - 7, 3.5f, 0.8f, 0.8f);
        coin.tag = "Coin";
        coin.AddComponent<PlayerValues>();
        coin.AddComponent<LoadValues>();
        ShowAndPayMoney money = coin.AddComponent<ShowAndPayMoney>();
        money.digitPrefab = Engine.Prefab(Picture("Money digit", 0, 0, 0.6f, 0.8f));
        money.spawnPoint1 = (moneyPoint = Place("Money", x - 5, 3.5f)).transform;
        money.spawnPoint2 = (spendPoint = Place("Spend", x + 2, 3.5f)).transform;
        money.digitSprites = digitSprites;

        ShowIconsScript icons = coin.AddComponent<ShowIconsScript>();
        icons.healthPrefab = Engine.Prefab(Button("Medicine button", 0, 0, 0.6f, 0.6f));
        ChangeMedicineStatus medicine = icons.healthPrefab.AddComponent<ChangeMedicineStatus>();
        (medicine.wantsMedicineSprite, medicine.dontWantsMedicineSprite, medicine.coin) = (new Sprite { name = "pay medicine" }, new Sprite { name = "no medicine" }, coin);
        icons.foodPrefab = Engine.Prefab(Button("Food button", 0, 0, 0.6f, 0.6f));
        ChangeFoodStatus food = icons.foodPrefab.AddComponent<ChangeFoodStatus>();
        (food.wantsFoodSprite, food.dontWantsFoodSprite, food.coin) = (new Sprite { name = "pay food" }, new Sprite { name = "no food" }, coin);
        (icons.wifePrefab, icons.boyPrefab, icons.girlPrefab) = (Icon("Wife"), Icon("Boy"), Icon("Girl"));
        (icons.healthyPrefab, icons.okayPrefab, icons.sickPrefab, icons.deadPrefab) = (Icon("Healthy"), Icon("Okay"), Icon("Sick"), Icon("Dead"));
        (icons.fullPrefab, icons.starvingPrefab) = (Icon("Full"), Icon("Starving"));

        proceed = Button("Proceed", x + 6, -4, 2, 1);
        proceed.tag = "Proceed";
        SaveProgress save = proceed.AddComponent<SaveProgress>();
        save.coin = coin;
        save.levelManager = levelManager;
        proceed.AddComponent<AudioSource>();
    }

    GameObject Icon(string name) => Engine.Prefab(Picture(name, 0, 0, 0.8f, 0.8f));

    static GameObject View(float x, string name)
    {
        GameObject camera = new GameObject(name);
        camera.transform.position = new Vector3(x, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        return camera;
    }

    static GameObject Place(string name, float x, float y, Transform parent = null)
    {
        GameObject place = new GameObject(name);
        place.transform.parent = parent;
        place.transform.localPosition = new Vector3(x, y);
        return place;
    }

    static GameObject Picture(string name, float x, float y, float width, float height, Transform parent = null)
    {
        GameObject picture = Place(name, x, y, parent);
        picture.transform.localScale = new Vector3(width, height, 1);
        picture.AddComponent<SpriteRenderer>();
        return picture;
    }

    static GameObject Button(string name, float x, float y, float width, float height, Transform parent = null)
    {
        GameObject button = Picture(name, x, y, width, height, parent);
        button.AddComponent<BoxCollider2D>();
        return button;
    }

    // What a player does and sees.

    public static Camera CameraOn => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled);

    /// <summary>Moves the mouse over a point of the world, in the camera that is on.</summary>
    public static void Point(Vector3 world)
    {
        Camera camera = CameraOn;
        Vector3 viewport = camera.WorldToViewportPoint(world);
        Engine.MoveMouse(new Vector3(viewport.x * camera.pixelWidth, viewport.y * camera.pixelHeight));
    }

    public static void Click(GameObject target, int button = 0)
    {
        Point(target.transform.position);
        Engine.Press(button);
        Engine.Frame();
        Engine.Release(button);
        Engine.Frame();
    }

    public static void Drag(GameObject target, Vector3 to)
    {
        Point(target.transform.position);
        Engine.Press(0);
        Engine.Frame();
        Point(to);
        Engine.Frame();
        Engine.Release(0);
        Engine.Frame();
    }

    /// <summary>
    /// Runs frames of a game hour each until the clock ends the day, then one to draw the recap;
    /// returns the clock's readings.
    /// </summary>
    public string PlayDay()
    {
        string shown = "";
        while (CameraOn.name == "Main Camera")
        {
            Engine.Frame(60);
            shown += " " + Digits(clock.transform);
        }
        Engine.Frame();
        return shown.Trim();
    }

    /// <summary>Clicks every food and medicine button of the recap.</summary>
    public static void PayAll()
    {
        foreach (GameObject button in Clones("Food button").Concat(Clones("Medicine button")))
        {
            Click(button);
        }
    }

    /// <summary>The objects cloned from the named prefab, oldest first.</summary>
    public static GameObject[] Clones(string prefab) => Object.FindObjectsOfType<GameObject>().Where(o => o.name == prefab + "(Clone)").ToArray();

    /// <summary>The sprite names of the digits drawn in a row from the spawn point.</summary>
    public static string Digits(Transform spawnPoint)
    {
        Vector3 start = spawnPoint.position;
        return string.Concat(Object.FindObjectsOfType<SpriteRenderer>()
            .Where(r => r.name.EndsWith("(Clone)") && r.sprite != null && r.transform.position.y == start.y
                && r.transform.position.x >= start.x && r.transform.position.x < start.x + 3)
            .OrderBy(r => r.transform.position.x).Select(r => r.sprite.name));
    }

    /// <summary>The names of the pages a view shows, left to right.</summary>
    public static string Pages(GameObject view) => string.Join(" | ", Object.FindObjectsOfType<GameObject>()
        .Where(o => o.transform.parent == view.transform && o.name.EndsWith("(Clone)"))
        .OrderBy(o => o.transform.localPosition.x).Select(o => o.name.Replace("(Clone)", "")));

    /// <summary>The recap's rows of portraits, icons and buttons below the digits, top row first.</summary>
    public static string[] RecapRows() => Object.FindObjectsOfType<GameObject>()
        .Where(o => o.name.EndsWith("(Clone)") && o.transform.position.x > 90 && o.transform.position.x < 110 && o.transform.position.y < 3)
        .GroupBy(o => System.Math.Round(o.transform.position.y, 2)).OrderByDescending(row => row.Key)
        .Select(row => string.Join(" ", row.OrderBy(o => o.transform.position.x).Select(o => o.name.Replace("(Clone)", "")))).ToArray();

    public string VisibleNodes => string.Join(", ", nodes.Where(n => n.GetComponent<Renderer>().enabled).Select(n => n.name));
}
