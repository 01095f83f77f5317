using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene with its own save folder.</summary>
public abstract class GameTest : IDisposable
{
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

    protected static void Frames(int count, float dt = 1 / 60f)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Step(dt);
        }
    }

    public void Dispose()
    {
        PlayerLoop.Clear();
        if (Directory.Exists(saveDir))
        {
            Directory.Delete(saveDir, true);
        }
    }
}
