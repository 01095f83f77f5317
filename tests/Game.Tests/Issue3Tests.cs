using UnityEngine;
using Xunit;

/// <summary>Tables, save data and money.</summary>
public class Issue3Tests : GameTest
{
    static GameData NewGameData()
    {
        return new GameObject("GameData").AddComponent<GameData>();
    }

    [Fact]
    public void AchievementTextsFillTheirParametersFromTheTables()
    {
        Host.Boot(saveDir);
        UIAchievement achievement = UIRoot.Instance.uiAchievement;
        Assert.Equal("Own 2 shops of level 3", achievement.GetLockDesc(1));
        Assert.Equal("Earn 10K gold in all", achievement.GetLockDesc(2));
        Assert.Equal("Build 3 shops", achievement.GetLockDesc(0));
        Assert.Equal("300/10000", achievement.GetProgressString(2));
        Assert.Equal("0/2", achievement.GetProgressString(1));
    }

    [Fact]
    public void SavedMoneySurvivesANewGameDataButUnsavedMoneyDoesNot()
    {
        NewGameData().SaveMoney(MoneyType.Gold, 9999);
        GameData.Instance.MoneyNotSave(MoneyType.Gold, 1);
        GameData.Instance.MoneyNotSave(MoneyType.Smile, 2);
        Assert.Equal("10K", GameData.Instance.GetMoney(MoneyType.Gold).GetLongString());
        Assert.Equal(10000, DayNightMgr.getCount[0]);

        GameData again = NewGameData();
        Assert.Equal(9999, again.GetMoney(MoneyType.Gold));
        Assert.Equal("9999", again.GetMoney(MoneyType.Gold).GetLongString());
        Assert.Equal(0, again.GetMoney(MoneyType.Smile));
        Assert.Equal("12.34K", 12345L.GetLongString());
    }

    [Fact]
    public void BuildingScoreRaisesTheLevelAndUnlocksItsFeatures()
    {
        GameData data = NewGameData();
        Assert.True(data.Lock(0));
        Assert.Equal(0, data.level);

        data.SaveBuildingsBuild(0);
        Assert.Equal(1, data.level);
        Assert.False(data.Lock(0));
        Assert.True(data.Lock(4));
        Assert.Equal(new[] { 0 }, NewGameData().buildingsBuild);
    }

    [Fact]
    public void AGroundIsSavedAndReadBack()
    {
        GameData data = NewGameData();
        GroundItem saved = new GameObject("ground").AddComponent<GroundItem>();
        saved.groundIndex = 4;
        saved.groundState = 2;
        saved.buildingId = 1;
        saved.buildingLevel = 3;
        saved.pro0 = 1;
        saved.pro1 = 2;
        saved.pro2 = 3;
        saved.uuid = 7;
        data.SaveGround(saved);

        GroundItem read = new GameObject("read").AddComponent<GroundItem>();
        NewGameData().GetGround(ref read, 4);
        Assert.Equal((4, 2, 1, 3, 1, 2, 3, 7), (read.groundIndex, read.groundState, read.buildingId, read.buildingLevel, read.pro0, read.pro1, read.pro2, read.uuid));

        GameData.Instance.GetGround(ref read, 5);
        Assert.Equal((5, 0, -1), (read.groundIndex, read.groundState, read.buildingId));
    }
}
