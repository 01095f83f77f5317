/*
 * Drives the booted game through buying plots, building, upgrading, moving, selling, resetting the
 * scene and panning the camera. Each test writes a save with Save, boots it with Host.Boot, then
 * acts through plot taps, named clicks and screen drags. Results are read from tip texts, gold,
 * plot objects and the per-plot strings in PlayerPrefs. The static shortcuts read the singletons
 * again on every access, so they still point at the live objects after a boot.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Plots, buildings, touch and camera, through examples/Play.</summary>
public class PlotTests : GameTest
{
    static PlanMgr Plan { get { return PlanMgr.Instance; } }
    static UIRoot Root { get { return UIRoot.Instance; } }
    static long Gold { get { return GameData.Instance.GetMoney(MoneyType.Gold); } }
    /// <summary>
    /// Every refused action in these tests reports its reason in this tip text.
    /// </summary>
    static string Tip { get { return Root.uiTip.text.text; } }

    /// <summary>
    /// Traced: 300 gold against a 500 price fails on the level first, since level 0 still asks for
    /// level 2 and level 1 passes; then it fails on gold. Adding 300 makes 600, the buy leaves 100
    /// and two owned plots, and the next plot goes on sale.
    /// </summary>
    [Fact]
    public void BuyingAPlotNeedsTheLevelAndGoldThenOpensTheNext()
    {
        Save(0, 300, "2_0_0_0_0_0_0", "1_-1_0_0_0_0_-1");
        Host.Boot(saveDir);
        GroundItem g = Plan.grounds[1];
        // The lock marker shows on the plot for sale below its level only.
        Assert.Equal(new[] { false, true, false }, new[] { Plan.grounds[0].other[3].activeSelf, g.other[3].activeSelf, Plan.grounds[2].other[3].activeSelf });
        TapPlot(1);
        Assert.Equal("500", Root.uiLandLock.textBuy.text);
        Host.Click("Buy");
        Assert.Equal("Reach level 2 first", Tip);
        GameData.Instance.level = 1;
        Host.Click("Buy");
        Assert.Equal("Not enough gold", Tip);
        Assert.False(g.other[1].GetComponent<Animator>().enabled);
        // The sign moves once its price can be paid.
        GameData.Instance.SaveMoney(MoneyType.Gold, 300);
        Assert.True(g.other[1].GetComponent<Animator>().enabled);
        Host.Click("Buy");
        Assert.Equal(new[] { 2, 1, 0 }, new[] { g.groundState, Plan.grounds[2].groundState, Plan.grounds[3].groundState });
        Assert.Equal(new long[] { 100, 2 }, new long[] { Gold, GameData.Instance.haveGround });
        Assert.Equal(-1.5f, Plan.playerCamera.maxX);
        // Below level 7 the arrows count the upgrades that the gold pays for, as the gold changes.
        Assert.False(Plan.grounds[0].ui.canLevelUp[1].activeSelf);
        GameData.Instance.SaveMoney(MoneyType.Gold, 5000);
        Assert.True(Plan.grounds[0].ui.canLevelUp[2].activeSelf);
        // The exit moves out at 8, 15 and 20 open plots.
        string exits = "";
        // Each pass records the exit index for the current plot count and then appends one more
        // entry, giving one digit per count from 3 to 20; the first five digits cover counts 3 to
        // 7, so the first change falls at the sixth digit, count 8.
        for (int n = 3; n <= 20; n++)
        {
            Plan.UpdateEndPos();
            exits += Plan.endPosList.IndexOf(Plan.endTransform);
            Plan.grounds.Add(g);
        }
        Assert.Equal("000001111111222223", exits);
    }

    /// <summary>
    /// Plots 0 to 2 already hold house 0, so mission 0's cap of 3 is reached; once mission 1 raises
    /// it to 4, the fourth copy costs 200, taking 1000 to 800, and shows level 1.
    /// </summary>
    [Fact]
    public void BuildingAShopPaysAndPlacesItUpToTheMissionCap()
    {
        Save(0, 1000, "2_0_0_0_0_0_0", "2_0_0_0_0_0_1", "2_0_0_0_0_0_2", "2_-1_0_0_0_0_-1");
        Host.Boot(saveDir);
        TapPlot(3);
        BuildItem[] items = Array.ConvertAll(new[] { 0, 1, 2 }, i => Root.uiBuild.grid.GetChild(i).GetComponent<BuildItem>());
        Assert.Equal(new[] { "Snack Bar", "Coffee Shop", "Toy Store" }, Array.ConvertAll(items, i => i.textBuildingName.text));
        Assert.NotNull(items[2].imageBuilding.material);
        // The clicks pick list entries by position, in the order of the names asserted above: 2 is
        // the Toy Store and 0 the Snack Bar.
        Assert.True(Host.Click("BuildItem(Clone)/buttonClick", 2));
        Assert.Equal("Not enough gold", Tip);
        // House 0's cap is 3 in mission 0 and 4 in mission 1.
        Assert.True(Host.Click("BuildItem(Clone)/buttonClick", 0));
        Assert.Equal(LanguageMgr.Instance.GetById(103), Tip);
        Plan.gameMission = 1;
        Assert.True(Host.Click("BuildItem(Clone)/buttonClick", 0));
        GroundItem g = Plan.grounds[3];
        Assert.Equal(new long[] { 0, 800 }, new long[] { g.buildingId, Gold });
        Assert.Equal("1", g.ui.level.text);
    }

    [Fact]
    public void UpgradesPayStopAtTheTableEndAndChangeTheMesh()
    {
        // Visitors come and sit on the plot; the taps still reach it.
        Save(7, 1600, "2_0_0_3_0_0_0");
        Host.Boot(saveDir);
        GroundItem g = Plan.grounds[0];
        // Gold 1600 covers 50 + 600 of the level costs, not + 1200.
        Assert.Equal(2, Plan.GetCanLevelNum(g));
        TapPlot(0);
        Host.Click("UIShop2/Close");
        Assert.False(g.ui.canLevelUp[0].activeSelf);
        // After the tap hides arrow 0, arrow 1 comes back while arrow 2 stays hidden, in line with
        // the count of 2 found above.
        Host.Run(8.2f);
        Assert.Equal(new[] { true, false }, new[] { g.ui.canLevelUp[1].activeSelf, g.ui.canLevelUp[2].activeSelf });
        TapPlot(0);
        Assert.False(g.ui.canLevelUp[0].activeSelf);
        // Together the four upgrades raise the third to sixth fields of the saved string by one
        // each and cost 1050, leaving 550; building level 1 shows as 2 and loads the next mesh.
        for (int i = 0; i < 4; i++)
        {
            Host.Click("LevelUp" + i);
        }
        Assert.Equal("2_0_1_4_1_1_0", PlayerPrefs.GetString("ground0"));
        Assert.Equal(1600 - 800 - 100 - 100 - 50, Gold);
        Assert.Contains("Building/0/1", g.buildingObj.GetComponent<MeshFilter>().mesh.name);
        Assert.Equal("2", g.ui.level.text);
        // LevelUp0 is already at the end of its table after one step, while LevelUp3's next cost
        // is more than the 550 left.
        Host.Click("LevelUp0");
        Assert.Equal("Already at the top level", Tip);
        Host.Click("LevelUp3");
        Assert.Equal("Not enough gold", Tip);
    }

    /// <summary>
    /// The first drag trades the two saved plot strings. The building now on plot 1 is then dropped
    /// off any plot twice, 200 px below and at a fixed screen point, and each time it returns to
    /// local zero.
    /// </summary>
    [Fact]
    public void MoveModeSwapsTwoPlotsAndSnapsBackOffAPlot()
    {
        Save(0, 0, "2_0_2_1_0_0_0", "2_1_1_0_3_0_1");
        Host.Boot(saveDir);
        Host.Click("Move");
        Host.Drag(At(0).x, At(0).y, At(1).x, At(1).y);
        Assert.Equal("2_1_1_0_3_0_1", PlayerPrefs.GetString("ground0"));
        Assert.Equal("2_0_2_1_0_0_0", PlayerPrefs.GetString("ground1"));
        GameObject b = Plan.grounds[1].buildingObj;
        Host.Click("Move");
        Host.Drag(At(1).x, At(1).y, At(1).x, At(1).y - 200);
        Assert.Equal(Vector3.zero, b.transform.localPosition);
        Host.Drag(At(1).x, At(1).y, 150, 40);
        Assert.Equal(Vector3.zero, b.transform.localPosition);
    }

    /// <summary>
    /// House 0 cost 200 to build, so half of it turns an empty purse into 100; the saved string
    /// loses its building and the empty-plot object other[0] shows.
    /// </summary>
    [Fact]
    public void SellingPaysHalfAndEmptiesThePlot()
    {
        Save(0, 0, "2_0_0_0_0_0_0");
        Host.Boot(saveDir);
        TapPlot(0);
        Host.Click("Sell");
        Host.Click("UISell/Sell");
        GroundItem g = Plan.grounds[0];
        Assert.Equal(100, Gold);
        Assert.True(g.other[0].activeSelf);
        Assert.Equal("2_-1_0_0_0_0_-1", PlayerPrefs.GetString("ground0"));
    }

    /// <summary>
    /// money1 is written before the boot and comes back as the second money entry, 7, unchanged by
    /// the reset. Afterwards plot 0 is for sale again, so tapping it opens the land lock.
    /// </summary>
    [Fact]
    public void ResetSceneKeepsMoneyAndGuidesAndStartsTheMission()
    {
        Save(0, 100, "2_0_0_0_0_0_0");
        PlayerPrefs.SetString("money1", "7");
        Host.Boot(saveDir);
        Host.Click("Scenes");
        Host.Click("Scene1");
        Host.Run(2);
        Host.Click("UILoginReward/Get");
        Assert.Equal(1, Plan.gameMission);
        // 100 + 500, 300 of the first game, 100 of the login.
        Assert.Equal(new long[] { 1000, 7 }, GameData.Instance.money[..2]);
        Assert.Equal(1, PlayerPrefs.GetInt("GameGuide"));
        TapPlot(0);
        Assert.True(Root.uiLandLock.gameObject.activeSelf);
    }

    /// <summary>
    /// With plots 0 and 1 bought and plot 2 for sale, the camera limits are -7.5 to -1.5 and it
    /// starts at the right limit. A 40 px drag lands at -5.5, a 300 px drag is held at maxX, and an
    /// animated move to plot 1 reaches -4.5 within a second.
    /// </summary>
    [Fact]
    public void CameraKeepsToTheOpenPlotsMovesToAPlotAndPans()
    {
        Save(0, 0, "2_-1_0_0_0_0_-1", "2_-1_0_0_0_0_-1", "1_-1_0_0_0_0_-1");
        Host.Boot(saveDir);
        CameraController cam = Plan.playerCamera;
        Assert.Equal(new[] { -7.5f, -1.5f, -1.5f }, new[] { cam.minX, cam.maxX, cam.transform.position.x });
        cam.MoveToIndex(0, false);
        Host.Drag(400, 400, 360, 400);
        Assert.Equal(-5.5f, cam.transform.position.x, 3);
        Host.Drag(400, 400, 100, 400);
        Assert.Equal(-1.5f, cam.transform.position.x, 3);
        cam.MoveToIndex(1, true);
        Host.Run(1);
        Assert.Equal(-4.5f, cam.transform.position.x, 3);
    }
}
