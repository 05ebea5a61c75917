/*
 * Each test loads the example scene through GameScene.Load and drives it as a player would, with
 * clicks, pointer moves, presses and Engine.Frame calls, then checks names, tags, positions,
 * enabled cameras and drawn digits. The helpers build on one another: Started loads and runs one
 * frame, AtDesk then clicks Play and the first map node, and Spawn then clicks the stack and picks
 * out the new article. Engine.objects, Engine.quit and Console.Out are static and shared by every
 * test, so the assembly attribute makes xUnit run the tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static GameScene;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the scripts, played through the example's scene as a player would.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Runs one frame after loading, so every test starts from the scene as it stands after that
    /// first frame, not straight after Load.
    /// </summary>
    internal static GameScene Started()
    {
        GameScene scene = Load();
        Engine.Frame();
        return scene;
    }

    /// <summary>Plays Level 1 and stands at the desk.</summary>
    internal static GameScene AtDesk()
    {
        GameScene scene = Started();
        // Play leaves the menu for the map; clicking nodes[0] then chooses the first day and moves
        // to the desk.
        Click(scene.play);
        Click(scene.nodes[0]);
        return scene;
    }

    /// <summary>
    /// Clicks the stack once and returns the last object that Clones finds under the article's
    /// name; Job11 calls it twice to get article A and then article B.
    /// </summary>
    internal static GameObject Spawn(GameScene scene, string article)
    {
        Click(scene.stack);
        return Clones(article).Last();
    }

    /// <summary>
    /// Walks a slash path one child at a time through Transform.Find, so "Ratings/Circle_positive"
    /// finds the child Ratings and then its child Circle_positive; a name that is missing gives
    /// null, and the next step throws NullReferenceException.
    /// </summary>
    internal static GameObject Find(GameObject parent, string path) =>
        path.Split('/').Aggregate(parent.transform, (t, name) => t.Find(name)).gameObject;

    /// <summary>
    /// Throws if the object has no Renderer, because GetComponent then gives null.
    /// </summary>
    static bool Shown(GameObject o) => o.GetComponent<Renderer>().enabled;

    [Fact]
    public void Job01_StartShowsTheMenuAndOnlyLevel1()
    {
        GameScene scene = Started();

        // Of all cameras and audio listeners, only the menu's may be enabled at start.
        Assert.Equal(new[] { "Menu camera" }, Object.FindObjectsOfType<Camera>().Where(c => c.enabled).Select(c => c.name));
        Assert.Equal(new[] { "Menu camera" }, Object.FindObjectsOfType<AudioListener>().Where(l => l.enabled).Select(l => l.name));
        Assert.Equal("Level 1", scene.VisibleNodes);
        // Only the first node can be clicked, and only its day text and path are drawn.
        Assert.Equal(new[] { true, false, false, false }, scene.nodes.Select(n => n.GetComponent<Collider2D>().enabled));
        Assert.Equal(new[] { true, false, false, false }, scene.nodes.Select(n => Shown(Find(n, "Day text")) && Shown(Find(n, "Path"))));
        // None of the three strings may be drawn at start.
        Assert.DoesNotContain(new[] { "String 1", "String 3a", "String 3b" }, s => Shown(GameObject.Find(s)));
    }

    [Fact]
    public void Job02_MenuPlaysShowsOptionsAndQuits()
    {
        GameScene scene = Started();
        // The panel is checked against the options button: same parent and same position, compared
        // through ToString, which rounds to two decimals.
        Click(scene.options, 1);
        GameObject panel = Clones("Options panel").Single();
        Assert.Same(scene.options.transform.parent, panel.transform.parent);
        Assert.Equal(scene.options.transform.position.ToString(), panel.transform.position.ToString());

        // Debug.Log writes to Console, so output goes to a StringWriter while Quit is clicked.
        // Console.Out is put back before the asserts run, so a failed assert still leaves the
        // console restored.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Click(scene.quit);
        Console.SetOut(console);
        Assert.Contains("App quit", log.ToString());
        // Quit only sets Engine.quit, so the scene keeps running and the test can go on to click
        // Play.
        Assert.True(Engine.quit);

        Click(scene.play);
        Assert.Equal("Level camera", CameraOn.name);
        Assert.True(scene.play.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Job03_ChoosingADayJoinsTheDeskToIt()
    {
        GameScene scene = AtDesk();

        // After a day is chosen, the desk camera is on, the stack and the proceed button both hold
        // level 0, the clock has started, and the coin reads its values from node 0.
        Assert.Equal("Main Camera", CameraOn.name);
        Assert.Equal(0, scene.stack.GetComponent<SpawnArticle>().level);
        Assert.Equal(0, scene.proceed.GetComponent<SaveProgress>().level);
        Assert.True(scene.clock.GetComponent<TimeDisplay>().start);
        Assert.Same(scene.nodes[0], scene.coin.GetComponent<LoadValues>().source);
    }

    [Fact]
    public void Job04_TheStackSpawnsTheDaysArticlesInTurn()
    {
        GameScene scene = AtDesk();
        // Three clicks give only two clones, so the stack stops once day 1 has no more articles.
        for (int i = 0; i < 3; i++)
        {
            Click(scene.stack);
        }

        GameObject[] articles = Clones("Day 1 article A").Concat(Clones("Day 1 article B")).ToArray();
        Assert.Equal(2, articles.Length);
        // The reference sits at y -3 with height 1; an article is 1.4 high.
        Assert.All(articles, a => Assert.Equal(-1.8f, a.transform.position.y, 3));
        // The fling speed is the length of the Rigidbody2D velocity; a velocity of (3, 4) would
        // give 5.
        Vector2 fling = articles[0].GetComponent<Rigidbody2D>().velocity;
        float speed = (float)Math.Sqrt(fling.x * fling.x + fling.y * fling.y);
        Assert.InRange(speed, 5f, 10f);
    }

    [Fact]
    public void Job05_DraggingFollowsTheMouseInsideTheView()
    {
        GameScene scene = AtDesk();
        GameObject article = Spawn(scene, "Day 1 article A");
        // The grab point is 0.2 right and 0.1 above the article. When the pointer then moves to
        // (1.2, 0.1), the article lands at (1, 0), so it keeps that grab offset.
        Point(article.transform.position + new Vector3(0.2f, 0.1f));
        Engine.Press(0);
        Engine.Frame();
        Point(new Vector3(1.2f, 0.1f));
        Engine.Frame();
        // The article has no Rigidbody2D while it is being dragged.
        Assert.Null(article.GetComponent<Rigidbody2D>());
        Assert.Equal(1f, article.transform.position.x, 3);
        Assert.Equal(0f, article.transform.position.y, 3);

        // A pointer far to the right pins the article's right edge to the edge of the view. Half
        // of a view 10 high at 1600 by 900 is about 8.889, so with an x scale of 1 the article
        // stops near x 8.389.
        Point(new Vector3(20, 0.1f));
        Engine.Frame();
        float halfView = 5f * 1600 / 900;
        Assert.Equal(halfView - article.transform.localScale.x / 2, article.transform.position.x, 3);
    }

    [Fact]
    public void Job06_DroppingOnATrayTagsAndSnaps()
    {
        GameScene scene = AtDesk();
        GameObject a = Spawn(scene, "Day 1 article A");
        // A drop that is off the tray's centre still gives the Accepted tag and snaps the article
        // onto the centre.
        Drag(a, scene.accepted.transform.position + new Vector3(0.5f, 0.3f));
        Assert.Equal("Accepted", a.tag);
        Assert.Equal(scene.accepted.transform.position.ToString(), a.transform.position.ToString());

        Drag(a, scene.rejected.transform.position);
        Assert.Equal("Rejected", a.tag);

        // A drop away from both trays clears the tag back to Untagged and leaves the article where
        // it was dropped.
        Drag(a, new Vector3(2, 1));
        Assert.Equal("Untagged", a.tag);
        Assert.Equal(2f, a.transform.position.x, 3);

        // Dropped at the tray's edge nearer the screen centre, the paper still lands on the tray.
        Drag(a, scene.accepted.transform.position + new Vector3(-1.3f, 0));
        Assert.Equal("Accepted", a.tag);
    }

    [Fact]
    public void Job07_OpeningAnArticleAndTheLetter()
    {
        GameScene scene = AtDesk();
        GameObject article = Spawn(scene, "Day 1 article A");
        // Opening the article makes a single Article view that copies the article's correct values
        // and shows pages 1 and 2, both neutral.
        Click(article, 1);
        GameObject view = Clones("Article view").Single();
        Assert.Equal(article.GetComponent<ArticleValuesScript>().correct, view.GetComponent<ArticleValuesScript>().correct);
        Assert.Equal("Day 1 article A page 1 neutral | Day 1 article A page 2 neutral", Pages(view));

        // Clicking the letter removes the object named Letter and makes one Open letter clone. A
        // press on that clone keeps it open. After a drag and a release it closes, and a Letter
        // clone comes back at (2.5, -4), not at the point of release.
        Click(scene.letter, 1);
        Assert.Null(GameObject.Find("Letter"));
        GameObject open = Clones("Open letter").Single();
        Point(open.transform.position);
        Engine.Press(0);
        Engine.Frame();
        Assert.Single(Clones("Open letter"));
        Point(new Vector3(-2, 2));
        Engine.Frame();
        Engine.Release(0);
        Engine.Frame();
        Assert.Empty(Clones("Open letter"));
        Assert.Equal(new Vector3(2.5f, -4).ToString(), Clones("Letter").Single().transform.position.ToString());
    }

    [Fact]
    public void Job08_PagingStepsTwoPagesAndStopsAtTheEnds()
    {
        GameScene scene = AtDesk();
        Click(Spawn(scene, "Day 1 article A"), 1);
        GameObject view = Clones("Article view").Single();
        GameObject next = Find(view, "Next");
        // Each Next moves on by a spread of two pages. The third Next finds nothing after page 5,
        // so the view stays on page 5 alone, where getPages reads 4.
        Click(next, 1);
        Assert.Equal("Day 1 article A page 3 neutral | Day 1 article A page 4 neutral", Pages(view));
        Click(next, 1);
        Click(next, 1);
        Assert.Equal(4, view.GetComponent<ShowPages>().getPages());
        Assert.Equal("Day 1 article A page 5 neutral", Pages(view));
        // Three Previous clicks go from page 5 back to pages 3 and 4, then to pages 1 and 2, and
        // the third click changes nothing.
        for (int i = 0; i < 3; i++)
        {
            Click(Find(view, "Previous"), 1);
        }
        Assert.Equal("Day 1 article A page 1 neutral | Day 1 article A page 2 neutral", Pages(view));
    }

    [Fact]
    public void Job09_ARatingCircleSwapsThePageText()
    {
        GameScene scene = AtDesk();
        Click(Spawn(scene, "Day 1 article A"), 1);
        GameObject view = Clones("Article view").Single();
        // The circle under "Ratings right" rates the second page and the circle under "Ratings"
        // rates the first, as values[1] and values[0] show.
        Click(Find(view, "Ratings right/Circle_negative_r"), 1);
        Click(Find(view, "Ratings/Circle_positive"), 1);

        Assert.Equal("Day 1 article A page 1 positive | Day 1 article A page 2 negative", Pages(view));
        ArticleValuesScript values = view.GetComponent<ArticleValuesScript>();
        Assert.Equal(ArticleValuesScript.evaluation.POSITIVE, values.values[0]);
        Assert.Equal(ArticleValuesScript.evaluation.NEGATIVE, values.values[1]);
    }

    [Fact]
    public void Job10_CloseWritesBackAndDiscardDoesNot()
    {
        GameScene scene = AtDesk();
        GameObject article = Spawn(scene, "Day 1 article A");
        ArticleValuesScript values = article.GetComponent<ArticleValuesScript>();
        Click(article, 1);
        GameObject view = Clones("Article view").Single();
        // Discard closes the view and leaves the article's own values unchanged.
        Click(Find(view, "Ratings/Circle_negative"), 1);
        Click(Find(view, "Discard"), 1);
        Assert.Empty(Clones("Article view"));
        Assert.Equal(ArticleValuesScript.evaluation.NEUTRAL, values.values[0]);

        Click(article, 1);
        view = Clones("Article view").Single();
        Click(Find(view, "Ratings/Circle_negative"), 1);
        // Close takes no second argument here. It writes the rating back to the spawned article
        // and also swaps that article's first page text to the negative page.
        Click(Find(view, "Close"));
        Assert.Empty(Clones("Article view"));
        Assert.Equal(ArticleValuesScript.evaluation.NEGATIVE, values.values[0]);
        Assert.Equal("Day 1 article A page 1 negative", values.text[0].name);
    }

    [Fact]
    public void Job11_TheClockEndsTheDayAndPaysTheAcceptedArticles()
    {
        GameScene scene = AtDesk();
        GameObject a = Spawn(scene, "Day 1 article A");
        GameObject b = Spawn(scene, "Day 1 article B");
        // A is rated all right (20), so it would pay more than B if rejected articles counted.
        a.GetComponent<ArticleValuesScript>().values[0] = ArticleValuesScript.evaluation.NEGATIVE;
        Drag(b, scene.accepted.transform.position);
        Drag(a, scene.rejected.transform.position);
        // Across the 90 passed to Engine.Frame, the clock moves from 09:00 to 10:30.
        Assert.Equal("09:00", Digits(scene.clock.transform));
        Engine.Frame(90);
        Assert.Equal("10:30", Digits(scene.clock.transform));

        // The 390 more make 480 in all, eight hours after 09:00, so the clock shows 17:00 and the
        // recap camera takes over.
        Engine.Frame(390);

        Assert.Equal("Recap camera", CameraOn.name);
        Assert.Equal("17:00", Digits(scene.clock.transform));
        // Level 1 starts with 30; B has one page of five rated wrong: 5 + 4 * 3 - 3.
        Assert.Equal(44, scene.coin.GetComponent<PlayerValues>().money);
        Assert.Equal("44", Digits(scene.moneyPoint.transform));
        // The spend shows 10 when nothing has been paid for, as RuleTests also finds for a new
        // family.
        Assert.Equal("10", Digits(scene.spendPoint.transform));
    }

    [Fact]
    public void Job12_TheRecapDrawsARowForEachMember()
    {
        GameScene scene = Started();
        // The boy is set dead on node 0 before Play, so the values are in place when the day loads
        // from that node.
        scene.nodes[0].GetComponent<PlayerValues>().family_health[1] = PlayerValues.health_state.DEAD;
        Click(scene.play);
        Click(scene.nodes[0]);
        // While another camera is still on beside the recap camera, the icons wait for a later frame.
        Camera recap = GameObject.Find("Recap camera").GetComponent<Camera>();
        recap.enabled = true;
        Engine.Frame();
        recap.enabled = false;
        // In the rows, the dead member has no buttons, and only the sick member gets a Medicine
        // button.
        scene.PlayDay();

        Assert.Equal(new[] { "Wife Healthy Full Food button", "Boy Dead", "Girl Sick Full Medicine button Food button" }, RecapRows());
    }

    [Fact]
    public void Job13_PayingToggleRedrawsTheSpend()
    {
        GameScene scene = AtDesk();
        scene.PlayDay();
        // The wife's row is the first, so her Food button is the highest one on screen.
        GameObject wifeFood = Clones("Food button").OrderByDescending(b => b.transform.position.y).First();
        // Each toggle here adds or removes 10 from the spend: paying the wife's food takes it from
        // 10 to 20, medicine takes it to 30, and unpaying the food brings it back to 20.
        Click(wifeFood);
        Assert.True(scene.coin.GetComponent<PlayerValues>().pay_food[0]);
        Assert.Equal("pay food", wifeFood.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("20", Digits(scene.spendPoint.transform));
        Click(Clones("Medicine button").Single());
        Assert.Equal("30", Digits(scene.spendPoint.transform));
        Click(wifeFood);
        Assert.Equal("20", Digits(scene.spendPoint.transform));
    }

    [Fact]
    public void Job14_ProceedPaysAndCarriesTheFamilyToTheNextDay()
    {
        GameScene scene = Started();
        // Node 0 gets 100 money before Play, so that paying for everything fits within the money.
        scene.nodes[0].GetComponent<PlayerValues>().money = 100;
        Click(scene.play);
        Click(scene.nodes[0]);
        Click(scene.stack);
        scene.PlayDay();
        PayAll();
        Click(scene.proceed);

        Assert.Equal("Level camera", CameraOn.name);
        PlayerValues next = scene.nodes[1].GetComponent<PlayerValues>();
        // After Proceed, the next node holds 60 money and a healthy girl, the pay flags are
        // cleared, Level 2 is unlocked, every clone is gone, and both the clock and the icons are
        // reset.
        Assert.Equal(60, next.money);
        Assert.Equal(PlayerValues.health_state.HEALTHY, next.family_health[2]);
        Assert.DoesNotContain(true, scene.coin.GetComponent<PlayerValues>().pay_food);
        Assert.Equal("Level 1, Level 2", scene.VisibleNodes);
        Assert.True(scene.nodes[1].GetComponent<Collider2D>().enabled);
        Assert.DoesNotContain(Object.FindObjectsOfType<GameObject>(), o => o.name.Contains("(Clone)"));
        Assert.False(scene.clock.GetComponent<TimeDisplay>().start);
        Assert.False(scene.coin.GetComponent<ShowIconsScript>().shown);
    }

    [Fact]
    public void Job15_BackClearsTheDayAndReturnsToTheMap()
    {
        GameScene scene = AtDesk();
        Click(Spawn(scene, "Day 1 article A"), 1);
        // Back is clicked while an article is still open. The day is cleared, and choosing node 0
        // again spawns a fresh article.
        Click(scene.back);

        Assert.Equal("Level camera", CameraOn.name);
        Assert.DoesNotContain(Object.FindObjectsOfType<GameObject>(), o => o.name.Contains("(Clone)"));
        Assert.False(scene.clock.GetComponent<TimeDisplay>().start);
        Click(scene.nodes[0]);
        Assert.NotNull(Spawn(scene, "Day 1 article A"));
    }

    [Fact]
    public void Job16_AMapNodeWithActivateLevelsUnlocksTheNextNodes()
    {
        GameScene scene = Started();
        // With its level left at the default, ActivateLevels on node 0 unlocks Level 2 alone. With
        // level set to 1, choosing the node again also unlocks Level 4a and Level 4b.
        ActivateLevels activate = scene.nodes[0].AddComponent<ActivateLevels>();
        activate.levelManager = scene.levelManager;
        Click(scene.play);
        Click(scene.nodes[0]);
        Assert.Equal("Level 1, Level 2", scene.VisibleNodes);
        Assert.True(scene.nodes[1].GetComponent<Collider2D>().enabled);

        activate.level = 1;
        Click(scene.back);
        Click(scene.nodes[0]);
        Assert.Equal("Level 1, Level 2, Level 4a, Level 4b", scene.VisibleNodes);
        Assert.True(scene.nodes[2].GetComponent<Collider2D>().enabled && scene.nodes[3].GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void Job17_TheBookTogglesBetweenZoomedAndDropped()
    {
        GameScene scene = AtDesk();
        // The first click zooms the book to the origin at scale (8, 6); the second click drops it
        // back to (-6, -3) at scale (2, 1.5).
        Click(scene.book);
        Assert.Equal("(0.00, 0.00, 0.00)", scene.book.transform.position.ToString());
        Assert.Equal("(8.00, 6.00, 0.00)", scene.book.transform.localScale.ToString());
        Click(scene.book);
        Assert.Equal("(-6.00, -3.00, 0.00)", scene.book.transform.position.ToString());
        Assert.Equal("(2.00, 1.50, 0.00)", scene.book.transform.localScale.ToString());
    }

    [Fact]
    public void Job18_AnArticleScalesWithItsHeightAndTiltsWithItsX()
    {
        GameScene scene = AtDesk();
        GameObject article = Spawn(scene, "Day 1 article A");
        Drag(article, new Vector3(4, -2.5f));

        // The desk is 10 high: y -2.5 gives 2 - 7.5 / 10 = 1.25 times the size, x 4 tilts 0.5 degrees.
        Assert.Equal(1.25f, article.transform.localScale.x, 3);
        // The y scale of 1.75 is the factor 1.25 times the article's height of 1.4.
        Assert.Equal(1.75f, article.transform.localScale.y, 3);
        Assert.Equal(0.5f, article.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void Job19_DecorationsSpawnAtTheirOffsets()
    {
        GameScene scene = Started();

        // Two coffee cups are spawned at start, each at z 1.
        Assert.Equal(new[] { "(-7.00, 4.00, 1.00)", "(7.00, -4.30, 1.00)" }, Clones("Coffee cup").Select(c => c.transform.position.ToString()));
    }

    [Fact]
    public void Job20_TheDropdownSampleWritesItsValuesOrTheError()
    {
        // This test uses an empty scene and builds the dropdown sample by hand. Engine.Set gives
        // the script its text and both dropdowns under those field names.
        Engine.NewScene();
        GameObject sample = new GameObject("Dropdown sample");
        DropdownSample script = sample.AddComponent<DropdownSample>();
        TextMeshProUGUI text = sample.AddComponent<TextMeshProUGUI>();
        TMP_Dropdown without = sample.AddComponent<TMP_Dropdown>();
        TMP_Dropdown with = sample.AddComponent<TMP_Dropdown>();
        Engine.Set(script, "text", text);
        Engine.Set(script, "dropdownWithoutPlaceholder", without);
        Engine.Set(script, "dropdownWithPlaceholder", with);

        // A value of -1 in the dropdown with a placeholder makes the script write the error.
        with.value = -1;
        script.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
        (without.value, with.value) = (1, 2);
        script.OnButtonClick();
        Assert.Equal("Selected values:\n1 - 2", text.text);
    }
}
