using System;
using System.Linq;
using UnityEngine;
using static GameScene;

/// <summary>
/// Loads the scene and plays it with scripted input, printing a line a step with what the game shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene scene = Load();
        Engine.Frame();
        Show("start", "camera on: " + CameraOn.name);
        Click(scene.play);
        Show("play", "camera on: " + CameraOn.name + "; map nodes shown: " + scene.VisibleNodes);

        Click(scene.nodes[0]);
        Show("choose Level 1", "camera on: " + CameraOn.name + "; clock: " + Digits(scene.clock.transform));
        Click(scene.stack);
        Click(scene.stack);
        GameObject[] articles = Clones("Day 1 article A").Concat(Clones("Day 1 article B")).ToArray();
        Show("spawn two articles", string.Join(", ", articles.Select(a => a.name + " at " + a.transform.position)));

        // B, spawned last, lies on top.
        Click(articles[1], 1);
        GameObject view = Clones("Article view").Single();
        Show("open article B", "pages " + Pages(view));
        Click(view.transform.Find("Next").gameObject, 1);
        Show("next page", "pages " + Pages(view));
        Click(view.transform.Find("Ratings").Find("Circle_positive").gameObject, 1);
        Show("rate the left page positive", "pages " + Pages(view));
        Click(view.transform.Find("Close").gameObject);
        ArticleValuesScript valuesB = articles[1].GetComponent<ArticleValuesScript>();
        Show("close the view", "article B values: " + string.Join(" ", valuesB.values) + "; views open: " + Clones("Article view").Length);

        Drag(articles[1], scene.accepted.transform.position);
        Drag(articles[0], scene.rejected.transform.position);
        Show("sort", string.Join(", ", articles.Select(a => a.name + " is " + a.tag)));

        Show("clock", scene.PlayDay());
        Show("recap", "camera on: " + CameraOn.name + "; money " + Digits(scene.moneyPoint.transform) + ", spend " + Digits(scene.spendPoint.transform));
        Show("recap icons", string.Join("; ", RecapRows()));
        PayAll();
        Show("pay food and medicine", "money " + Digits(scene.moneyPoint.transform) + ", spend " + Digits(scene.spendPoint.transform));
        Click(scene.proceed);
        Show("proceed", "camera on: " + CameraOn.name + "; money " + scene.coin.GetComponent<PlayerValues>().money + "; map nodes shown: " + scene.VisibleNodes);

        // Level 2: one article accepted as it came, and only the base cost paid.
        Click(scene.nodes[1]);
        Click(scene.stack);
        Drag(Clones("Day 2 article A").Single(), scene.accepted.transform.position);
        Show("clock", scene.PlayDay());
        Show("Level 2 recap", "money " + Digits(scene.moneyPoint.transform) + ", spend " + Digits(scene.spendPoint.transform));
        Click(scene.proceed);
        Show("proceed", "camera on: " + CameraOn.name + "; money " + scene.coin.GetComponent<PlayerValues>().money + "; map nodes shown: " + scene.VisibleNodes);

        Click(scene.nodes[2]);
        Show("clock", scene.PlayDay());
        Click(scene.proceed);
        Show("Level 4a, proceed", "camera on: " + CameraOn.name);
    }

    static void Show(string step, string shown) => Console.WriteLine("> " + step + ": " + shown);
}
