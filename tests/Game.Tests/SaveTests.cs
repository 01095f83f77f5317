/*
 * Checks that achievement texts take their numbers from the tables, and that money given through
 * SaveMoney survives a reboot while money given through MoneyNotSave does not.
 */
using UnityEngine;
using Xunit;

/// <summary>Tables, save data and money.</summary>
public class SaveTests : GameTest
{
    /// <summary>
    /// The 300 in 300/10000 is the starting gold of a fresh game.
    /// </summary>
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
    public void SavedMoneyIsKeptAtOnceAndUnsavedMoneyOnlyOnLeaving()
    {
        Host.Boot(saveDir);
        GameData.Instance.SaveMoney(MoneyType.Diamond, 5);
        GameData.Instance.MoneyNotSave(MoneyType.Smile, 2);
        Host.Boot(saveDir);
        // money[1] holds diamonds and money[2] smiles.
        Assert.Equal(new long[] { 5, 0 }, GameData.Instance.money[1..]);
    }
}
