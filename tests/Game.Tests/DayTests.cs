/*
 * Drives the booted game through Host clicks and timed runs and checks the day cycle: the daily
 * task and its end-of-day settlement, night fireflies, the login reward, offline income, saving on
 * pause and quit, the bonus show and the lucky wheel. Start gives a returning player's save at a
 * level, and results are read from UIRoot, GameData, PlanMgr and DayNightMgr.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Day cycle, daily task, rewards, offline income and saving, in the scene of examples/Play.</summary>
public class DayTests : GameTest
{
    static UIRoot Root => UIRoot.Instance;
    static long Gold => GameData.Instance.GetMoney(MoneyType.Gold);

    // A game past its tutorial, today's login counted, its feature guides seen.
    // With taskGuide, the first-task guide is not seen yet.
    void Start(int level = 0, bool taskGuide = false)
    {
        Save(level, 0);
        // Save marks this guide seen; Start clears it again, so the lucky-wheel guide is still to
        // come.
        PlayerPrefs.SetInt("luckyGuide", 0);
        PlayerPrefs.SetInt("firstTask", taskGuide ? 0 : 1);
        UnityEngine.Random.InitState(8);
        Host.Boot(saveDir);
    }

    [Fact]
    public void TaskScreenPaysOnceDoubledAfterVideoAndTheTaskGuideThenStaysAway()
    {
        Start(0, true);
        // SaveMoney adds to the balance: from 0 this gives 1000, exactly the day-1 target shown
        // below.
        GameData.Instance.SaveMoney(MoneyType.Gold, 1000);
        Host.Click("Task");
        Assert.Equal("Earn 1000 gold today", Root.uiDayGet2.des.text);
        Assert.Equal("1000/1000", Root.uiDayGet2.desProgress.text);
        long gold = Gold;
        // Double needs a video first; after it Get pays 400 and closes the screen, and the task
        // guide ends with no step open (-1).
        Assert.True(Host.Click("UIDayGet2/Double"));
        Assert.True(Host.Click("UIDayGet2/Get"));
        Assert.Equal(gold + 400, Gold);
        Assert.False(Root.uiDayGet2.gameObject.activeSelf);
        Assert.Equal(-1, Root.uiGuideView.guideCur);
        Host.Click("Task");
        Assert.False(Host.Click("UIDayGet2/Get"));
        Assert.Equal(gold + 400, Gold);
    }

    [Fact]
    public void DayEndShowsTheDayAndClosingSettlesItBeforeTheTaskGuide()
    {
        Start(0, true);
        // A 10 s day, so running 10.1 s crosses the day end and opens the day screen.
        UnityEngine.Object.FindObjectsOfType<DayNightMgr>()[0].dayTime = 10;
        GameData.Instance.SaveMoney(MoneyType.Gold, 1000);
        Host.Run(10.1f);
        Assert.True(Root.uiDayGet.gameObject.activeSelf);
        Assert.Equal("Day 1: earn 1000 gold", Root.uiDayGet.day.text);
        // With no video ready, Watch only shows a tip; the second Watch, with a video, lets Get
        // pay 400.
        UnityCall.Instance.ready = false;
        Host.Click("UIDayGet/Watch");
        Assert.Equal("Video not ready, try later", Root.uiTip.text.text);
        UnityCall.Instance.ready = true;
        Host.Click("UIDayGet/Watch");
        long gold = Gold;
        Host.Click("UIDayGet/Get");
        Assert.Equal(gold + 400, Gold);
        // Settling starts day 2; getCount holds the gold earned this day and the day's target, so
        // it reads 0 of 1500, up from day 1's 1000.
        Assert.Equal(2, GameData.Instance.saleDay);
        Assert.Equal(new long[] { 0, 1500 }, DayNightMgr.getCount);
        Assert.False(Root.uiDayGet.gameObject.activeSelf);
        // The task guide opened on the close; the new day's task is not complete, so it pays nothing.
        Assert.True(Host.Click("Guide"));
        Assert.True(Host.Click("Guide"));
        Assert.Equal(gold + 400, Gold);
        // Earning 1500 on the new day meets getCount[1], and the task turns complete.
        GameData.Instance.SaveMoney(MoneyType.Gold, 1500);
        Assert.True(DayNightMgr.GetComplete());
    }

    [Fact]
    public void FirefliesComeAtNightfallAndGoAtDawn()
    {
        Start();
        UnityEngine.Object.FindObjectsOfType<DayNightMgr>()[0].dayTime = 10;
        // In the 10 s day, night falls between 7.9 s and 8.1 s: no fireflies before, three after.
        Host.Run(7.9f);
        Assert.Empty(PlanMgr.Instance.lampyridaeList);
        Host.Run(0.2f);
        Assert.Equal(3, PlanMgr.Instance.lampyridaeList.Count);
        Host.Run(1.5f);
        Assert.All(PlanMgr.Instance.lampyridaeList, f => Assert.True(f.activeSelf));
        Host.Run(0.5f);
        Assert.Empty(PlanMgr.Instance.lampyridaeList);
    }

    [Fact]
    public void LoginRewardOncePerCalendarDay()
    {
        // No Save: a first start, login day 1, with a reward of 100.
        Host.Boot(saveDir);
        Assert.True(Root.uiLoginReward.gameObject.activeSelf);
        Assert.Equal(1, GameData.Instance.logindays);
        Assert.Equal("100", Root.uiLoginReward.reward.text);
        long gold = Gold;
        Host.Click("UILoginReward/Get");
        Assert.Equal(gold + 100, Gold);
        Assert.False(Root.uiLoginReward.gameObject.activeSelf);
        Host.Boot(saveDir);
        Assert.False(Root.uiLoginReward.gameObject.activeSelf);
        // Backdating loginDate one day makes the next boot a new calendar day: login day 2, reward
        // 200.
        PlayerPrefs.SetString("loginDate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
        Host.Boot(saveDir);
        Assert.True(Root.uiLoginReward.gameObject.activeSelf);
        Assert.Equal(2, GameData.Instance.logindays);
        Assert.Equal("200", Root.uiLoginReward.reward.text);
    }

    [Fact]
    public void OfflineIncomeOnTheNextStartAfterMoreThan120Seconds()
    {
        // House 0 earns 2 a second.
        Save(0, 0, "2_0_0_0_0_0_0");
        Host.Boot(saveDir);
        foreach (int away in new[] { 60, 600 })
        {
            PlayerLoop.Quit();
            // Written after Quit, so this backdated time is what the next boot reads.
            PlayerPrefs.SetString("offlineTime", DateTime.Now.AddSeconds(-away).ToString("yyyy-MM-dd HH:mm:ss"));
            Host.Boot(saveDir);
            // Only an absence longer than offLineCanGet offers income: 60 s does not, 600 s does.
            Assert.Equal(away > PlanMgr.offLineCanGet, Root.uiIncome.gameObject.activeSelf);
        }
        long offered = Convert.ToInt64(Root.uiIncome.income.text);
        // 600 s at 2 a second is 1200; the upper bound leaves room for about 2 more seconds
        // passing on the clock during the test.
        Assert.InRange(offered, 1200, 1204);
        long gold = Gold;
        Host.Click("UIIncome/Get");
        Assert.Equal(gold + offered, Gold);
        Assert.False(Root.uiIncome.gameObject.activeSelf);
    }

    [Fact]
    public void PauseAndQuitSaveTheDayPlayTimeBuffsAndDouble()
    {
        Start();
        GameData.Instance.SaveMoney(MoneyType.Gold, 300);
        PlanMgr.Instance.AddBuff(0.5f);
        PlanMgr.Instance.DoubleSale(false);
        Host.Run(1);
        PlayerLoop.Pause(true);
        Assert.True(PlayerPrefs.GetFloat("playing", 0) >= 1);
        // Clearing these in memory means the next boot can only get them back from the save.
        DayNightMgr.getCount[0] = 0;
        PlanMgr.allDouble = false;
        Host.Boot(saveDir);
        Assert.Equal(300, DayNightMgr.getCount[0]);
        Assert.True(PlanMgr.allDouble);
        Assert.Equal(2.5f, PlanMgr.Instance.GetEarning());
        GameData.Instance.SaveMoney(MoneyType.Gold, 200);
        PlayerLoop.Quit();
        // Quit saves the day's count too: 300 from before plus 200 gives 500 after the reboot.
        DayNightMgr.getCount[0] = 0;
        Host.Boot(saveDir);
        Assert.Equal(500, DayNightMgr.getCount[0]);
    }

    [Fact]
    public void SuperShowFromTheBonusButton()
    {
        Start(5);
        // The bonus button shows only at times: each pass clicks it if shown, else runs 1 s, up to
        // 600 passes, until the show screen opens.
        for (int i = 0; i < 600 && !Root.uiSuper.gameObject.activeSelf; i++)
        {
            if (!Root.uiMain.bonusParent.gameObject.activeSelf || !Host.Click("Bonus"))
            {
                Host.Run(1);
            }
        }
        Assert.True(Host.Click("UISuper/Watch"));
        Assert.False(Root.uiSuper.gameObject.activeSelf);
        GameObject dancer = PlanMgr.Instance.super[0];
        Assert.True(dancer.activeSelf);
        AudioSource sound = dancer.transform.GetChild(0).GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        Host.Run(PlanMgr.Instance.superDancingTime + 1);
        Assert.False(dancer.activeSelf);
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void LuckyWheelCostsSmilesAndTheGuideTurnIsFree()
    {
        Start(6);
        Host.Click("Lucky");
        // A turn costs 10 smiles; with none, Turn shows a tip and pays nothing.
        Assert.Equal("10", Root.uiTableView.smileNeed.text);
        long gold = Gold;
        Host.Click("UITableView/Turn");
        Assert.Equal("Not enough smiles", Root.uiTip.text.text);
        Assert.Equal(gold, Gold);
        // Closing the wheel guides to it once: the guide's turn costs nothing.
        Host.Click("UITableView/Close");
        Host.Click("Guide");
        Host.Click("Guide");
        Assert.True(Gold > gold || PlanMgr.Instance.earning > 1);
        GameData.Instance.SaveMoney(MoneyType.Smile, 400);
        bool paid = false, buff = false;
        // 400 smiles buy exactly 40 turns at 10, so the loop spends them all; over the turns at
        // least one pays gold and one raises earning.
        for (int i = 0; i < 40; i++)
        {
            gold = Gold;
            float earning = PlanMgr.Instance.earning;
            Host.Click("UITableView/Turn");
            paid |= Gold > gold;
            buff |= PlanMgr.Instance.earning > earning;
        }
        Assert.True(paid && buff);
        Assert.Equal(0, GameData.Instance.GetMoney(MoneyType.Smile));
    }

    [Fact]
    public void ClaimedTaskIsNotCompleteAndGetEndPaysOnlyWhenComplete()
    {
        Start(0, true);
        GameData.Instance.SaveMoney(MoneyType.Gold, 1000);
        // Closing a screen guides to the task; the guide claims it doubled, once.
        Host.Click("Lucky");
        Host.Click("UITableView/Close");
        Host.Click("Guide");
        long gold = Gold;
        Host.Click("Guide");
        Assert.Equal(gold + 400, Gold);
        Assert.False(DayNightMgr.GetComplete());
        // The guide's claim leaves the task not complete, so GetEnd(2) pays nothing yet still
        // moves the target to 1500.
        DayNightMgr.GetEnd(2);
        Assert.Equal(gold + 400, Gold);
        Assert.Equal(1500, DayNightMgr.getCount[1]);
        GameData.Instance.SaveMoney(MoneyType.Gold, 1500);
        Assert.True(DayNightMgr.GetComplete());
        gold = Gold;
        // With 1500 more earned the task is complete, and GetEnd(1) pays 300.
        DayNightMgr.GetEnd(1);
        Assert.Equal(gold + 300, Gold);
    }
}
