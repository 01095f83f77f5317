using System;
using UnityEngine;
using Xunit;

/// <summary>The UI frame, the HUD, the popups and the guides, driven through the scene.</summary>
public class HudTests : GameTest
{
    static UIRoot Root { get { return UIRoot.Instance; } }

    // A start past the tutorial (at a given level), with the login reward taken.
    void BootPlain(int level = 0)
    {
        PlayerPrefs.SetInt("GameGuide", 1);
        PlayerPrefs.SetInt("level", level);
        Host.Boot(saveDir);
        Assert.True(Host.Click("UILoginReward/Get"));
    }

    [Fact]
    public void HudShowsMoneyIncomeEarningAndMoveMode()
    {
        Save(0, 300, "2_0_0_0_0_0_0");
        Host.Boot(saveDir);
        Assert.Equal("300", Root.uiMain.gold.text);
        // House 0: 2 seats x power 5 / 4 s = 2.5, kept as a plain int.
        Assert.Equal("2", Root.uiMain.getSecond.text);
        Assert.Equal(2, Root.uiMain.getSecondNum);
        Assert.Equal("x1", Root.uiMain.earningText.text);
        GameData.Instance.SaveMoney(MoneyType.Gold, 12045);
        Assert.Equal("12.34K", Root.uiMain.gold.text);
        PlanMgr.Instance.AddBuff(0.5f);
        Assert.Equal("x1.5", Root.uiMain.earningText.text);

        Assert.True(Host.Click("Move"));
        Assert.True(PlanMgr.Instance.moveSwitch);
        Assert.True(PlanMgr.Instance.grounds[0].moveObj.activeSelf);
        Assert.True(Host.Click("Move"));
        Assert.False(PlanMgr.Instance.grounds[0].moveObj.activeSelf);
    }

    [Fact]
    public void AchievementsTurnClaimableAreListedAndPayOnce()
    {
        PlayerPrefs.SetInt("firstTask", 1);
        BootPlain();
        GameData.Instance.SaveMoney(MoneyType.Gold, 10000);
        GameData.Instance.SaveMoney(MoneyType.Smile, 20);
        Host.Run(1.1f);
        // Gold (2) and smiles (5) reached their targets: claimable, with a tip.
        Assert.Equal(1, GameData.Instance.achieveList[2]);
        Assert.Equal(1, GameData.Instance.achieveList[5]);
        Assert.True(Root.uiTip.gameObject.activeSelf);
        Host.Run(1);
        Assert.True(Root.uiMain.achieveRed.activeSelf);

        Assert.True(Host.Click("Achievement"));
        Assert.False(Root.canMoveCamera);
        Transform grid = Root.uiAchievement.grid;
        Func<int, AchieveItem> row = i => grid.GetChild(i).GetComponent<AchieveItem>();
        Assert.Equal(new[] { 2, 5, 0, 1, 3, 4, 6 }, Array.ConvertAll(new[] { 0, 1, 2, 3, 4, 5, 6 }, i => row(i).achieveId));

        Action<int> claim = i => row(i).get.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        claim(0);
        Assert.Equal(20, GameData.Instance.GetMoney(MoneyType.Diamond));
        Assert.Equal(2, GameData.Instance.achieveList[2]);
        // The diamonds are saved with the claim.
        Assert.Equal("20", PlayerPrefs.GetString("money1"));
        // Claimable first, then running, the claimed one last; claiming it again pays nothing.
        Assert.Equal(5, row(0).achieveId);
        Assert.Equal(2, row(6).achieveId);
        Assert.True(row(6).finish.activeSelf);
        claim(6);
        Assert.Equal(20, GameData.Instance.GetMoney(MoneyType.Diamond));

        Assert.True(Host.Click("UIAchievement/Close"));
        Assert.False(Root.uiAchievement.gameObject.activeSelf);
        Assert.True(Root.canMoveCamera);
        Assert.Equal("+20", Root.uiMoney2.text.text);
        Host.Run(2.1f);
        Assert.False(Root.uiMoney2.gameObject.activeSelf);
    }

    [Fact]
    public void BuildingUnlockedPopupWaitsThenGuidesToThePlotForSaleAndNoGuideReplacesAnother()
    {
        // Plot 0 bought, plot 1 for sale; the sale and garbage guides not seen yet.
        Save(0, 300, "2_-1_0_0_0_0_-1", "1_-1_0_0_0_0_-1");
        PlayerPrefs.SetInt("pickCoin", 0);
        PlayerPrefs.SetInt("garbageGuide", 0);
        Host.Boot(saveDir);
        TapPlot(0);
        // House 0's score reaches level 1, which opens house 1.
        Assert.True(Host.Click("BuildItem(Clone)/buttonClick", 0));
        Assert.Equal("Coffee Shop", Root.uiGetBuilding.buildingName.text);

        // Refused within its first 2 s.
        Assert.True(Host.Click("UIGetBuilding/Close"));
        Assert.True(Root.uiGetBuilding.gameObject.activeSelf);
        Host.Run(2);
        Assert.True(Host.Click("UIGetBuilding/Close"));
        Assert.False(Root.uiGetBuilding.gameObject.activeSelf);
        Assert.Equal(7, Root.uiGuideView.guideCur);
        Assert.True(Root.uiGuideView.guideNotClick.activeSelf);
        Assert.Equal(At(1).x, Root.uiGuideView.hand.position.x, 3);
        Assert.Equal(At(1).y, Root.uiGuideView.hand.position.y, 3);

        // The first sale offer and the first garbage come meanwhile; their guides wait.
        Host.Run(22);
        Assert.True(PlanMgr.Instance.grounds[0].couldClick);
        Assert.Single(PlanMgr.Instance.lajiList);
        Assert.Equal(7, Root.uiGuideView.guideCur);
        Assert.True(Host.Click("Guide"));
        Assert.True(Root.uiLandLock.gameObject.activeSelf);
        Assert.True(Host.Click("UILandLock/Close"));
        Assert.Equal(8, Root.uiGuideView.guideCur);
        Assert.True(Host.Click("Guide"));
        Assert.True(PlanMgr.Instance.grounds[0].isDouble);
        Assert.Equal(1, PlanMgr.Instance.isSaling);
        Assert.True(Host.Click("Achievement"));
        Assert.True(Host.Click("UIAchievement/Close"));
        Assert.Equal(9, Root.uiGuideView.guideCur);
        Assert.True(Host.Click("Guide"));
        Assert.True(Root.canMoveCamera);

        // A second popup closes without the plot guide.
        Root.uiGetBuilding.Init(1);
        Root.Open(Root.uiGetBuilding);
        Host.Run(2.1f);
        Assert.True(Host.Click("UIGetBuilding/Close"));
        Assert.Equal(-1, Root.uiGuideView.guideCur);
    }

    [Fact]
    public void FeatureGuidesOpenOnClosingAScreenInOrder()
    {
        BootPlain(4);
        // Closing the login reward: the sale guide comes first, its step starts the all-double sale.
        Assert.Equal(10, Root.uiGuideView.guideCur);
        Assert.Equal(Root.uiMain.saleProgress.transform.position, Root.uiGuideView.hand.position);
        Assert.True(Host.Click("Guide"));
        Assert.True(PlanMgr.allDouble);
        Assert.Equal("x2", Root.uiMain.earningText.text);

        // The next close: the car-people guide, whose step starts the car and more people.
        Assert.True(Host.Click("Achievement"));
        Assert.True(Host.Click("UIAchievement/Close"));
        Assert.Equal(13, Root.uiGuideView.guideCur);
        Assert.True(Host.Click("Guide"));
        Assert.True(PlanMgr.isMorePeople);

        Assert.True(Host.Click("Achievement"));
        Assert.True(Host.Click("UIAchievement/Close"));
        Assert.Equal(-1, Root.uiGuideView.guideCur);
    }

    [Fact]
    public void GuideFlagIsSetBeforeItOpensAndLockedGuidesAreSkipped()
    {
        // Level 3: the sale is free, the car people still locked.
        BootPlain(3);
        Assert.Equal(10, Root.uiGuideView.guideCur);
        Assert.Equal(1, PlayerPrefs.GetInt("saleGuide", 0));

        // Left unclicked, the game restarts: no screen close shows it again.
        Host.Boot(saveDir);
        Assert.Equal(-1, Root.uiGuideView.guideCur);
        Assert.True(Host.Click("Achievement"));
        Assert.True(Host.Click("UIAchievement/Close"));
        Assert.Equal(-1, Root.uiGuideView.guideCur);
        Assert.Equal(0, PlayerPrefs.GetInt("morePeopleGuide", 0));
    }
}
