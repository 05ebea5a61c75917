/*
 * Checks single rules directly on PlayerValues, ArticleValuesScript, ShowAndPayMoney and
 * SaveProgress: what the family costs, hunger and medicine counters, the sickness roll, an
 * article's pay, digit drawing, and Proceed's refusal and endings. Most tests build a fresh
 * component in an empty scene; the last two load the full scene through JobTests.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameScene;
using Health = PlayerValues.health_state;
using Food = PlayerValues.food_state;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Every call starts a new scene and returns a PlayerValues with its initial values.
    /// </summary>
    static PlayerValues Family()
    {
        Engine.NewScene();
        return new GameObject("Family").AddComponent<PlayerValues>();
    }

    [Fact]
    public void CostsCountOnlyWhatIsPaidForTheLiving()
    {
        PlayerValues family = Family();
        // A dead member's food stops counting: paying food for all three costs 30, and 25 once the
        // middle member is dead.
        Assert.Equal(10, family.getMoneySpent());
        family.pay_food = new[] { true, true, true };
        Assert.Equal(30, family.getMoneySpent());
        family.family_health[1] = Health.DEAD;
        Assert.Equal(25, family.getMoneySpent());

        family.pay_food = new bool[3];
        family.pay_medicine = new[] { true, true, true };
        family.family_health = new[] { Health.SICK, Health.OKAY, Health.HEALTHY };
        // Medicine for a sick, an okay and a healthy member costs 20, and 10 once the sick one is
        // dead.
        Assert.Equal(20, family.getMoneySpent());
        family.family_health[0] = Health.DEAD;
        Assert.Equal(10, family.getMoneySpent());
    }

    [Fact]
    public void UnfedRoundsHungerAndKillOnTheSixth()
    {
        PlayerValues family = Family();
        Food[] seen = new Food[6];
        for (int round = 0; round < 6; round++)
        {
            // update_game clears the pay flags, as the later assert shows, so the flags are set
            // again on every round.
            family.pay_medicine = new[] { true, true, true };
            family.pay_food = new[] { false, true, true };
            family.update_game();
            seen[round] = family.family_food[0];
            Assert.Equal(round == 5, family.family_health[0] == Health.DEAD);
        }
        // The wife's food state, read after each unfed round, goes from FULL to OKAY and then to
        // STARVING. She dies on the sixth round, when her counter reaches 6.
        Assert.Equal(new[] { Food.FULL, Food.OKAY, Food.OKAY, Food.STARVING, Food.STARVING, Food.STARVING }, seen);
        Assert.Equal(new[] { 6, 0, 0 }, family.no_food_counter);
        Assert.False(family.pay_food.Any(paid => paid) || family.pay_medicine.Any(paid => paid));

        // After one unfed round with the counter at 3, a fed round brings the member back to FULL.
        family.pay_food[1] = false;
        family.no_food_counter[1] = 3;
        family.update_game();
        family.pay_food[1] = true;
        family.update_game();
        Assert.Equal(Food.FULL, family.family_food[1]);
    }

    [Fact]
    public void MedicineHealsUntilFourRoundsGoUnpaid()
    {
        PlayerValues family = Family();
        family.pay_food = new[] { true, true, true };
        family.family_health = new[] { Health.SICK, Health.SICK, Health.OKAY };
        family.no_medicine_counter = new[] { 3, 3, 0 };
        family.pay_medicine[1] = true;
        family.update_game();

        // The first member, sick and at 3 unpaid rounds, dies as the counter reaches 4. The
        // second, sick and paid, heals and her counter drops to 0. The third, okay and unpaid,
        // turns healthy and her counter goes to 1.
        Assert.Equal(new[] { Health.DEAD, Health.HEALTHY, Health.HEALTHY }, family.family_health);
        Assert.Equal(new[] { 4, 0, 1 }, family.no_medicine_counter);
    }

    [Fact]
    public void AHealthyMemberFallsSickOnARollOfOne()
    {
        PlayerValues family = Family();
        Random.InitState(2);
        // Seed 2 gives three rolls of Range(0, 3) with at least one 1 and at least one other
        // value, so both outcomes are tested.
        int[] rolls = Enumerable.Range(0, 3).Select(_ => Random.Range(0, 3)).ToArray();
        Assert.Contains(1, rolls);
        Assert.Contains(rolls, roll => roll != 1);

        // With the same seed set again, the test holds only if the first three draws in
        // update_game are these rolls, one per member in order.
        Random.InitState(2);
        family.pay_food = new[] { true, true, true };
        family.update_game();
        Assert.Equal(rolls.Select(roll => roll == 1 ? Health.SICK : Health.HEALTHY), family.family_health);
    }

    [Fact]
    public void ThePayAddsTheWeightOfRightPagesAndTakesItForWrongOnes()
    {
        Engine.NewScene();
        ArticleValuesScript article = new GameObject("Article").AddComponent<ArticleValuesScript>();
        // The pay is 20 at the initial ratings and -10 when all five pages are rated positive.
        Assert.Equal(20, article.get_money());
        article.values = Enumerable.Repeat(ArticleValuesScript.evaluation.POSITIVE, 5).ToArray();
        Assert.Equal(-10, article.get_money());
    }

    [Fact]
    public void MoneyDigitsSkipLeadingZerosAndNegativeMoneyDrawsNothing()
    {
        GameScene scene = JobTests.Started();
        ShowAndPayMoney money = scene.coin.GetComponent<ShowAndPayMoney>();
        string[] drawn = new[] { 0, 7, 105, -5 }.Select(value =>
        {
            scene.coin.GetComponent<PlayerValues>().money = value;
            money.createDigits();
            return Digits(scene.moneyPoint.transform);
        }).ToArray();

        // A value of 0 still draws a single 0, and -5 draws no money digits at all.
        Assert.Equal(new[] { "0", "7", "105", "" }, drawn);
        // Only the two spend digits of the last drawing remain.
        Assert.Equal(2, Clones("Money digit").Length);
    }

    [Fact]
    public void ProceedRefusesASpendAboveTheMoneyAndTheLastDaysEndTheGame()
    {
        GameScene scene = JobTests.AtDesk();
        scene.PlayDay();
        PayAll();
        // With the initial 30 money and everything paid for, Proceed refuses: the recap camera
        // stays on, the money is unchanged and no node is unlocked.
        Click(scene.proceed);
        Assert.Equal("Recap camera", CameraOn.name);
        Assert.Equal(30, scene.coin.GetComponent<PlayerValues>().money);
        Assert.Equal("Level 1", scene.VisibleNodes);

        SaveProgress save = scene.proceed.GetComponent<SaveProgress>();
        // With level set to 2, the same click switches to the Good camera; level 3, reached
        // through a direct OnMouseDown call, switches to the Bad camera.
        save.level = 2;
        Click(scene.proceed);
        Assert.Equal("Good camera", CameraOn.name);
        save.level = 3;
        save.OnMouseDown();
        Assert.Equal("Bad camera", CameraOn.name);
    }
}
