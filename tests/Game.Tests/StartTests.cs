/*
 * Follows the game from launch: the fading launch scene handing over to the UI scene, the layout
 * and gold of a first start, and the guided tutorial. A restart then shows that a bought plot and
 * the gold come back from the save. Each test boots into an empty save folder.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The start: the launch scene, then the main scene, as examples/Play runs them.</summary>
public class StartTests : GameTest
{
    /// <summary>
    /// At 0.5 s the launch image is partly faded and the scene has not changed; by 1.1 s the UI
    /// scene is active and PlanMgr exists.
    /// </summary>
    [Fact]
    public void LaunchFadesOutThenShowsTheMainScene()
    {
        Host.Boot(saveDir, true);
        Image load = Object.FindObjectsOfType<Lauch>()[0].GetComponent<Image>();
        Host.Run(0.5f);
        Assert.InRange(load.color.a, 0.01f, 0.99f);
        Assert.Equal("Launch", SceneManager.GetActiveScene().name);

        Host.Run(0.6f);
        Assert.Equal("UI", SceneManager.GetActiveScene().name);
        Assert.NotNull(PlanMgr.Instance);
    }

    /// <summary>
    /// With house 0 priced at 200, the starting gold is 300.
    /// </summary>
    [Fact]
    public void FirstStartMakesSixPlotsWithTheFirstForSale()
    {
        Host.Boot(saveDir);
        Assert.Equal(6, PlanMgr.Instance.grounds.Count);
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, PlanMgr.Instance.grounds.ConvertAll(g => g.groundState));
        long price = System.Convert.ToInt64(ProtobufMsg.Instance.house.Items[0].NeedGold);
        Assert.Equal(price + 100, GameData.Instance.GetMoney(MoneyType.Gold));
    }

    /// <summary>
    /// Five guide taps unlock, buy and build; two more bring the building to level 1.
    /// </summary>
    [Fact]
    public void TutorialUnlocksBuysAndBuildsThenLevelsUp()
    {
        Host.Boot(saveDir);
        for (int i = 0; i < 5; i++)
        {
            Assert.True(Host.Click("Guide"));
        }
        GroundItem g = PlanMgr.Instance.grounds[0];
        Assert.Equal(new[] { 2, 1, 0 }, new[] { g.groundState, PlanMgr.Instance.grounds[1].groundState, g.buildingId });
        // 300 - 50 for the plot - 200 for house 0, whose 2 seats x power 5 / 4 s give 2 a second.
        Assert.Equal(("50", "2"), (UIRoot.Instance.uiMain.gold.text, UIRoot.Instance.uiMain.getSecond.text));
        Assert.True(Host.Click("Guide"));
        Assert.True(Host.Click("Guide"));
        Assert.Equal(1, g.buildingLevel);
    }

    [Fact]
    public void ASecondStartRestoresABoughtPlot()
    {
        Host.Boot(saveDir);
        // Init(0) and Buy are called directly rather than through taps; the gold read after the
        // buy is what the second boot must show again.
        UIRoot.Instance.uiLandLock.Init(0);
        UIRoot.Instance.uiLandLock.Buy();
        long gold = GameData.Instance.GetMoney(MoneyType.Gold);
        PlayerLoop.Quit();

        PlayerLoop.Clear();
        Host.Boot(saveDir);
        Assert.Equal(2, PlanMgr.Instance.grounds[0].groundState);
        Assert.Equal(1, PlanMgr.Instance.grounds[1].groundState);
        Assert.Equal(gold, GameData.Instance.GetMoney(MoneyType.Gold));
    }
}
