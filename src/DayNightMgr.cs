using System;
using UnityEngine;

/// <summary>
/// The business day, night at its end, and the daily gold task: getCount[0] earned today, [1]
/// target. The day's state is kept in PlayerPrefs by DaySave and read back by DayLoad.
/// </summary>
public class DayNightMgr : MonoBehaviour
{
    public static long[] getCount = new long[2];
    public float dayTime = 300;
    // Today's reward already claimed.
    static bool got;
    // Seconds of the running business day, saved with the day.
    static float dayCount;
    bool isNight;
    int taskShown = -1;

    void Update()
    {
        bool complete = GetComplete();
        if (taskShown != (complete ? 1 : 0))
        {
            taskShown = complete ? 1 : 0;
            UIRoot.Instance.uiMain.TaskGet(complete);
        }
        // The clock waits while the day's settlement is open; closing it starts the next day.
        if (UIRoot.Instance.uiDayGet.gameObject.activeSelf)
        {
            return;
        }
        dayCount += Time.deltaTime;
        // The last fifth of the day is night.
        if (!isNight && dayCount >= dayTime * 0.8f)
        {
            isNight = true;
            PlanMgr.Instance.GenerateLampyridae();
        }
        if (dayCount >= dayTime)
        {
            dayCount = 0;
            isNight = false;
            PlanMgr.Instance.RemoveLampyridae();
            UIRoot.Instance.Open(UIRoot.Instance.uiDayGet);
        }
    }

    void OnApplicationQuit()
    {
        DaySave();
    }

    /// <summary>
    /// Without a save the target is that of ResetTask(saleDay + 1).
    /// </summary>
    public static void DayLoad()
    {
        long target = 500L * (GameData.Instance.saleDay + 1);
        getCount[0] = Convert.ToInt64(PlayerPrefs.GetString("dayCount", "0"));
        getCount[1] = Convert.ToInt64(PlayerPrefs.GetString("dayTarget", target.ToString()));
        got = PlayerPrefs.GetInt("dayGot", 0) == 1;
        dayCount = PlayerPrefs.GetFloat("dayTime", 0);
    }

    public static void DaySave()
    {
        PlayerPrefs.SetString("dayCount", getCount[0].ToString());
        PlayerPrefs.SetString("dayTarget", getCount[1].ToString());
        PlayerPrefs.SetInt("dayGot", got ? 1 : 0);
        PlayerPrefs.SetFloat("dayTime", dayCount);
    }

    public static void ResetTask(int n)
    {
        getCount[0] = 0;
        getCount[1] = 500L * n;
        got = false;
        DaySave();
    }

    public static string GetTaskDescripts()
    {
        return LanguageMgr.Instance.GetById(158).Replace("_", getCount[1].GetLongString());
    }

    /// <summary>
    /// The reward is a fifth of the target.
    /// </summary>
    public static long GetNumber()
    {
        return getCount[1] / 5;
    }

    public static float GetProgress()
    {
        return Math.Min(1f, (float)getCount[0] / getCount[1]);
    }

    public static string GetProgressText()
    {
        return getCount[0].GetLongString() + "/" + getCount[1].GetLongString();
    }

    /// <summary>
    /// Target reached and the reward not yet claimed.
    /// </summary>
    public static bool GetComplete()
    {
        return !got && getCount[0] >= getCount[1];
    }

    public static void DayGot()
    {
        got = true;
        DaySave();
    }

    /// <summary>
    /// Settles the day: pays GetNumber() x watch when complete, then starts the next day.
    /// </summary>
    public static void GetEnd(int watch)
    {
        if (GetComplete())
        {
            long money = GetNumber() * watch;
            GameData.Instance.SaveMoney(MoneyType.Gold, money);
            UIRoot.Instance.uiMoney.Tip(money.GetLongString(), watch > 1);
            DayGot();
        }
        GameData.Instance.saleDay = GameData.Instance.saleDay + 1;
        ResetTask(GameData.Instance.saleDay + 1);
    }
}
