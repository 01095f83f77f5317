/*
 * Runs the street systems in the booted scene: visitors who take seats, eat and pay, thieves,
 * garbage, sale offers, the all-double sale, cars and buffs. Build puts house 0 on a plot the way
 * a loaded save does, and Tap turns a world point into a screen tap through the main camera.
 * StepUntil advances one frame at a time until its condition holds or 6000 frames pass. Statics
 * such as personSwitch and allDouble keep their values across boots in the same process.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Street life: visitors, thieves, garbage, sales, cars and buffs, in the scene of examples/Play.</summary>
public class StreetTests : GameTest
{
    static PlanMgr Plan { get { return PlanMgr.Instance; } }
    static long Gold { get { return GameData.Instance.GetMoney(MoneyType.Gold); } }

    /// <summary>A saved game past the tutorial and the feature guides, at the given level.</summary>
    void Start(int level, int roleGenerate = 0)
    {
        Save(level, 0);
        PlayerPrefs.SetInt("roleGenerate", roleGenerate);
        Host.Boot(saveDir);
    }

    /// <summary>House 0 on a plot, as a saved game restores it.</summary>
    static GroundItem Build(int index)
    {
        GroundItem g = Plan.grounds[index];
        g.groundState = 2;
        g.buildingId = 0;
        Plan.GenerateBuilding(g, true);
        return g;
    }

    static void Tap(Vector3 world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(world);
        Host.Tap(p.x, p.y);
    }

    static void StepUntil(System.Func<bool> done)
    {
        // The condition is checked before each frame, so one that already holds costs no frames;
        // the final assertion fails the test if 6000 frames were not enough.
        for (int i = 0; i < 6000 && !done(); i++)
        {
            Host.Run(Host.Frame);
        }
        Assert.True(done());
    }

    /// <summary>
    /// Only direct children are searched, and children without a T are dropped.
    /// </summary>
    static T[] Under<T>(Transform node)
    {
        return Enumerable.Range(0, node.childCount).Select(i => node.GetChild(i).GetComponent<T>()).Where(c => c != null).ToArray();
    }

    /// <summary>
    /// Within 4.1 s two visitors book both seats of house 0, but only the one eating counts in
    /// guestReally. The meal pays 5 gold with a +5 note and effect 0, and leaving adds one smile.
    /// </summary>
    [Fact]
    public void VisitorsTakeASeatEatPayAndLeave()
    {
        Start(0);
        GroundItem shop = Build(0);
        Host.Run(4.1f);
        Assert.Equal(2, Plan.peoplesController.Count);
        Assert.Equal(2, shop.guest);
        PeopleController first = Plan.peoplesController.OrderBy(p => Vector3.Distance(p.transform.position, shop.transform.position)).First();
        StepUntil(() => first.isEatting);
        Assert.Equal(1, shop.guestReally);
        Assert.True(shop.ui.peoples[0].transform.GetChild(0).gameObject.activeSelf);
        HPController bar = Assert.Single(Plan.hpList);
        Assert.True(bar.gameObject.activeSelf);
        long gold = Gold;
        StepUntil(() => !first.isEatting);
        Assert.Equal(gold + 5, Gold);
        Assert.Contains(Under<Text>(Plan.levelNote), t => t.text == "+5");
        Assert.Contains(Under<EffectController>(Plan.effectNode), e => e.effectId == 0 && e.gameObject.activeSelf);
        Host.Run(0.1f);
        Assert.Equal(7f / 12, bar.hp.fillAmount, 3);
        long smile = GameData.Instance.GetMoney(MoneyType.Smile);
        // Unity's null comparison makes this true once the visitor's object is destroyed.
        StepUntil(() => first == null);
        Assert.Equal(smile + 1, GameData.Instance.GetMoney(MoneyType.Smile));
    }

    /// <summary>
    /// Both shops fill and then swap places twice, 60 frames apart; throughout 1860 frames each
    /// shop must keep 0 ≤ guestReally ≤ guest ≤ 2.
    /// </summary>
    [Fact]
    public void SeatsTakenBeforeASwapAreNotCountedAfterIt()
    {
        Save(0, 0, "2_0_0_0_0_0_0", "2_0_0_0_0_0_1");
        Host.Boot(saveDir);
        GroundItem[] shops = { Plan.grounds[0], Plan.grounds[1] };
        StepUntil(() => shops[0].guestReally > 0 && shops[1].guest == 2);
        Host.Click("Move");
        Host.Drag(At(0).x, At(0).y, At(1).x, At(1).y);
        Assert.Equal(new[] { 1, 0 }, new[] { shops[0].uuid, shops[1].uuid });
        for (int i = 0; i < 1860; i++)
        {
            // The second swap happens before frame 60 runs, and the bounds are checked after every
            // frame.
            if (i == 60)
            {
                // Swapped back a second later: the seats taken before stay lost.
                Host.Click("Move");
                Host.Drag(At(0).x, At(0).y, At(1).x, At(1).y);
                Assert.Equal(new[] { 0, 1 }, new[] { shops[0].uuid, shops[1].uuid });
            }
            Host.Run(Host.Frame);
            foreach (GroundItem g in shops)
            {
                Assert.InRange(g.guest, 0, 2);
                Assert.InRange(g.guestReally, 0, g.guest);
            }
        }
    }

    /// <summary>
    /// peoples[0] is cloned and activated directly, so it runs before any target has been given to
    /// it.
    /// </summary>
    [Fact]
    public void AThiefWithNoTargetYetRunsItsFrame()
    {
        Start(0);
        Object.Instantiate(Plan.peoples[0]).SetActive(true);
        // The frame runs without an error (GameTest checks on disposal).
        Host.Run(Host.Frame);
    }

    /// <summary>
    /// With roleGenerate 2, one thief appears within 30.1 s, bound for the plan's exit. A tap
    /// catches it for 50 gold; the next thief is left to walk out, and gold stays at that earlier
    /// gain.
    /// </summary>
    [Fact]
    public void AThiefIsCaughtByATapOrLeavesByTheExit()
    {
        Start(2);
        Host.Run(30.1f);
        PeopleController thief = Assert.Single(Plan.thiefController);
        Assert.Equal(Plan.endTransform, thief.GetComponent<ThiefController>().endTransform);
        long gold = Gold;
        Tap(thief.transform.position);
        Assert.Empty(Plan.thiefController);
        Assert.Equal(gold + 50, Gold);
        Host.Run(30f);
        PeopleController next = Assert.Single(Plan.thiefController);
        StepUntil(() => next == null);
        Assert.Empty(Plan.thiefController);
        Assert.Equal(gold + 50, Gold);
    }

    /// <summary>
    /// With roleGenerate 1, one piece of garbage appears by 20.1 s. Two taps and a second later,
    /// gold has risen once by twice the income per second, and the destroyed piece converts to
    /// false.
    /// </summary>
    [Fact]
    public void GarbageTappedTwiceSinksAndPaysTwiceTheIncomePerSecondOnce()
    {
        Start(1);
        Build(0);
        PlanMgr.personSwitch = false;
        Host.Run(20.1f);
        GameObject piece = Assert.Single(Plan.lajiList);
        long coin = UIRoot.Instance.uiMain.getSecondNum * 2;
        Assert.True(coin > 0);
        long gold = Gold;
        Tap(piece.transform.position);
        Tap(piece.transform.position);
        Host.Run(1f);
        Assert.Equal(gold + coin, Gold);
        Assert.Empty(Plan.lajiList);
        Assert.False(piece);
    }

    /// <summary>
    /// House 0 offers a sale by 20.1 s. Taking it doubles the shop and adds one to isSaling; 20 s
    /// later a new offer appears, and leaving it for 10.1 s removes it without changing isSaling.
    /// </summary>
    [Fact]
    public void ASaleOfferDoublesTheShopWhenTakenAndExpiresWhenNot()
    {
        Start(1);
        GroundItem shop = Build(0);
        Host.Run(20.1f);
        Assert.True(shop.couldClick);
        Assert.True(shop.ui.saleObj.activeSelf);
        Assert.True(Host.Click("Level(Clone)/click"));
        Assert.True(shop.isDouble);
        Assert.False(shop.couldClick);
        Assert.Equal(1, Plan.isSaling);
        Host.Run(20f);
        Assert.True(shop.couldClick);
        Host.Run(10.1f);
        Assert.False(shop.couldClick);
        Assert.False(shop.ui.saleObj.activeSelf);
        Assert.Equal(1, Plan.isSaling);
    }

    [Fact]
    public void TheAllDoubleSaleAddsOneToTheEarningAndIsRestored()
    {
        Start(0);
        Build(0);
        Assert.True(Host.Click("DoubleSale"));
        Assert.Equal(2f, Plan.GetEarning());
        Host.Run(2f);
        float progress = UIRoot.Instance.uiMain.saleProgress.fillAmount;
        Assert.InRange(progress, 0.99f, 0.9999f);
        Assert.NotEqual("", UIRoot.Instance.uiMain.saleText.text);
        PlayerLoop.Quit();
        // allDouble is cleared between boots, so the earning of 2 has to come back from the save.
        PlanMgr.allDouble = false;
        Host.Boot(saveDir);
        Assert.Equal(2f, Plan.GetEarning());
        Host.Run(0.1f);
        Assert.InRange(UIRoot.Instance.uiMain.saleProgress.fillAmount, progress - 0.001f, progress);
    }

    /// <summary>
    /// roleGenerate 3 supplies the cars; the two cars together pay 600 within 3 s. Watching the
    /// car-people offer starts a countdown that reads 04:5x after 2.1 s and brings five visitors of
    /// id 16; the first group of newcomers after them is also five.
    /// </summary>
    [Fact]
    public void MoneyCarsPayAtTheExitAndCarPeopleBringMoreVisitors()
    {
        Start(0, 3);
        long gold = Gold;
        Assert.True(Host.Click("MoneyCar"));
        Assert.True(Host.Click("BlackCar"));
        Host.Run(3f);
        Assert.Equal(gold + 500 + 100, Gold);
        Assert.True(Host.Click("CarPeople"));
        Assert.True(Host.Click("UICarPeople/Watch"));
        Assert.True(PlanMgr.isMorePeople);
        Host.Run(2.1f);
        Assert.StartsWith("04:5", UIRoot.Instance.uiMain.morePeopleText.text);
        Assert.Equal(5, Plan.peoplesController.Count(p => p.peopleId == 16));
        var before = Plan.peoplesController.ToList();
        StepUntil(() => Plan.peoplesController.Except(before).Any());
        Assert.Equal(5, Plan.peoplesController.Except(before).Count());
    }

    /// <summary>
    /// Two 0.5 buffs make the factor 1 + 0.5 + 0.5 = 2, and it comes back after a restart. The loop
    /// runs 0.5 s frames, up to 350 s, until the factor changes; it must then drop straight to 1
    /// and never stop at 1.5.
    /// </summary>
    [Fact]
    public void BuffsRaiseTheEarningAreSavedInTheCultureAndTwoEndingTogetherEndInOneTick()
    {
        // A ',' culture: the buffs are saved as "0,5_".
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Start(0);
        PlanMgr.personSwitch = false;
        Plan.AddBuff(0.5f);
        Plan.AddBuff(0.5f);
        Assert.Equal(2f, Plan.GetEarning());
        PlayerLoop.Quit();
        Host.Boot(saveDir);
        Assert.Equal(2f, Plan.GetEarning());
        for (int i = 0; i < 700 && Plan.GetEarning() == 2f; i++)
        {
            Frames(1, 0.5f);
        }
        Assert.Equal(1f, Plan.GetEarning());
    }

    /// <summary>
    /// Each visitor is followed frame by frame until its object is destroyed. Whenever
    /// consumerSurplus drops, the gold gained must be min(5, what was left) times 2 on the doubled
    /// shop, else times 1: with 3 left on the doubled shop that is 6.
    /// </summary>
    [Fact]
    public void AVisitorNeverPaysMoreThanItHasLeftAndDoublesOnlyOnADoubledShop()
    {
        Start(0);
        PlanMgr.personSwitch = false;
        GroundItem plain = Build(0);
        GroundItem doubled = Build(1);
        // couldClick is set by hand so that Click() takes the sale at once.
        doubled.couldClick = true;
        doubled.Click();
        int[] paid = { 0, 0 };
        for (int n = 0; n < 4; n++)
        {
            PeopleController p = Plan.GeneratePerson(1, 0);
            while (p != null)
            {
                int left = p.consumerSurplus;
                long gold = Gold;
                bool isDouble = p.toTrans == doubled.transform;
                Host.Run(Host.Frame);
                // p is checked again because the frame just run can destroy the visitor.
                if (p != null && p.consumerSurplus < left)
                {
                    Assert.Equal(System.Math.Min(5, left) * (isDouble ? 2 : 1), Gold - gold);
                    paid[isDouble ? 1 : 0]++;
                }
            }
        }
        Assert.True(paid[0] > 0 && paid[1] > 0);
    }
}
