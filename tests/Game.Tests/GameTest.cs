using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene with its own save folder.</summary>
public abstract class GameTest : IDisposable
{
    readonly System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
    protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "street-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        PlayerLoop.Clear();
        PlayerLoop.errors.Clear();
        Application.persistentDataPath = saveDir;
        Time.timeScale = 1;
        // A test is a new run of the game: its static state starts as at launch.
        PlanMgr.personSwitch = true;
        PlanMgr.generateStart = false;
        PlanMgr.generateThiefStart = true;
        PlanMgr.isSuperDancing = false;
        PlanMgr.allDouble = false;
        PlanMgr.isMorePeople = false;
        DayNightMgr.getCount = new long[2];
        UnityCall.Instance.ready = true;
        UnityCall.Instance.events.Clear();
        UnityEngine.Random.InitState(1);
    }

    /// <summary>
    /// A returning player's save: the tutorial and the feature guides seen, today's login taken,
    /// and the plots as GameData keeps them ("state_building_level_pro0_pro1_pro2_uuid").
    /// </summary>
    protected static void Save(int level, long gold, params string[] grounds)
    {
        foreach (string key in "FirstGame GameGuide firstLevel pickCoin garbageGuide saleGuide morePeopleGuide superGuide firstTask thiefGuide luckyGuide".Split(' '))
        {
            PlayerPrefs.SetInt(key, 1);
        }
        PlayerPrefs.SetString("loginDate", DateTime.Now.ToString("yyyy-MM-dd"));
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetString("money0", gold + "");
        for (int i = 0; i < grounds.Length; i++)
        {
            PlayerPrefs.SetString("ground" + i, grounds[i]);
            PlayerPrefs.SetInt("haveGround", i);
        }
    }

    protected static Vector3 At(int plot)
    {
        return Camera.main.WorldToScreenPoint(PlanMgr.Instance.grounds[plot].transform.position);
    }

    protected static void TapPlot(int plot)
    {
        Host.Tap(At(plot).x, At(plot).y);
    }

    protected static void Frames(int count, float dt = 1 / 60f)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Step(dt);
        }
    }

    /// <summary>No script threw while the test ran.</summary>
    public void Dispose()
    {
        PlayerLoop.Clear();
        System.Globalization.CultureInfo.CurrentCulture = culture;
        if (Directory.Exists(saveDir))
        {
            Directory.Delete(saveDir, true);
        }
        Assert.Empty(PlayerLoop.errors);
    }
}
