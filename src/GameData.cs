using System;
using System.Collections.Generic;
using UFramework;
using UnityEngine;

/// <summary>
/// The player's save, all in PlayerPrefs. Awake loads it, so each new scene reloads. The int
/// members read and write PlayerPrefs directly, so a change is kept at once (written to disk on
/// the next PlayerPrefs.Save).
/// </summary>
public class GameData : MonoBehaviour
{
    public static GameData Instance;

    /// <summary>
    /// Indexed by MoneyType.
    /// </summary>
    public long[] money = new long[3];
    private long[] moneyReally = new long[3];
    /// <summary>
    /// One state per achievement: 0 in progress, 1 claimable, 2 claimed.
    /// </summary>
    public List<int> achieveList = new List<int>();
    /// <summary>
    /// House id of every building ever built.
    /// </summary>
    public List<int> buildingsBuild = new List<int>();
    private float playTime;
    private float playStart;

    public int level { get { return Get("level", 0); } set { Set("level", value); } }
    public int logindays { get { return Get("logindays", 0); } set { Set("logindays", value); } }
    public int openHP { get { return Get("openHP", 1); } set { Set("openHP", value); } }
    public int openLevel { get { return Get("openLevel", 1); } set { Set("openLevel", value); } }
    public int roleGenerate { get { return Get("roleGenerate", 0); } set { Set("roleGenerate", value); } }
    public int roleType { get { return Get("roleType", 0); } set { Set("roleType", value); } }
    public int saleDay { get { return Get("saleDay", 1); } set { Set("saleDay", value); } }
    public int haveGround { get { return Get("haveGround", 0); } set { Set("haveGround", value); } }
    public int uuid { get { return Get("uuid", 0); } set { Set("uuid", value); } }
    public int scene { get { return Get("scene", 0); } set { Set("scene", value); } }

    static int Get(string key, int def)
    {
        return PlayerPrefs.GetInt(key, def);
    }
    static void Set(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    void Awake()
    {
        Instance = this;
        for (int i = 0; i < money.Length; i++)
        {
            money[i] = Convert.ToInt64(PlayerPrefs.GetString("money" + i, "0"));
            moneyReally[i] = Convert.ToInt64(PlayerPrefs.GetString("moneyReally" + i, "0"));
        }
        achieveList = new List<int>(PlayerPrefs.GetString("achieve", "").GetInts('_'));
        while (achieveList.Count < ProtobufMsg.Instance.achieve.Items.Count)
        {
            achieveList.Add(0);
        }
        buildingsBuild = new List<int>(PlayerPrefs.GetString("buildingsBuild", "").GetInts('_'));
        GetPlaying();
    }

    public long GetMoney(MoneyType type)
    {
        return money[(int)type];
    }

    /// <summary>
    /// Total ever gained of that money.
    /// </summary>
    public long GetMoneyReally(MoneyType type)
    {
        return moneyReally[(int)type];
    }

    public void SaveMoney(MoneyType type, long n)
    {
        MoneyNotSave(type, n);
        SaveAllMoney();
    }

    /// <summary>
    /// Adds n (negative to pay). Gains count toward the total, gold gains toward today's task.
    /// </summary>
    public void MoneyNotSave(MoneyType type, long n)
    {
        money[(int)type] += n;
        if (n > 0)
        {
            moneyReally[(int)type] += n;
            if (type == MoneyType.Gold && DayNightMgr.getCount != null)
            {
                DayNightMgr.getCount[0] += n;
            }
        }
        if (UIRoot.Instance != null)
        {
            UIRoot.Instance.uiMain.UpdateMoney();
            UIRoot.Instance.uiBuild.UpdateColor();
        }
    }

    void SaveAllMoney()
    {
        for (int i = 0; i < money.Length; i++)
        {
            PlayerPrefs.SetString("money" + i, money[i].ToString());
            PlayerPrefs.SetString("moneyReally" + i, moneyReally[i].ToString());
        }
        PlayerPrefs.Save();
    }

    public void SaveAchieve(int i, int state)
    {
        achieveList[i] = state;
        PlayerPrefs.SetString("achieve", string.Join("_", achieveList));
        SaveAllMoney();
    }

    /// <summary>
    /// Counts a new building: its house's Score is added, and while the score reaches the next
    /// LEVEL row's Score the level rises; each house that opens at the new level is shown.
    /// </summary>
    public void SaveBuildingsBuild(int id)
    {
        buildingsBuild.Add(id);
        PlayerPrefs.SetString("buildingsBuild", string.Join("_", buildingsBuild));
        var houses = ProtobufMsg.Instance.house.Items;
        var levels = ProtobufMsg.Instance.level.Items;
        int score = PlayerPrefs.GetInt("score", 0) + houses[id].Score;
        PlayerPrefs.SetInt("score", score);
        while (level + 1 < levels.Count && score >= levels[level + 1].Score)
        {
            level = level + 1;
            // Visitor numbers and kinds follow the level's row.
            roleGenerate = level;
            roleType = level;
            for (int h = 0; h < houses.Count; h++)
            {
                if (houses[h].OpenLevel == level && UIRoot.Instance != null)
                {
                    UIRoot.Instance.uiGetBuilding.Init(h);
                    UIRoot.Instance.Open(UIRoot.Instance.uiGetBuilding);
                }
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// True while feature id is locked: no LEVEL row up to the current level lists it in Unlock.
    /// </summary>
    public bool Lock(int id)
    {
        var levels = ProtobufMsg.Instance.level.Items;
        for (int i = 0; i <= level && i < levels.Count; i++)
        {
            if (Array.IndexOf(levels[i].Unlock.GetInts('_'), id) >= 0)
            {
                return false;
            }
        }
        return true;
    }

    public void Saveuuid()
    {
        uuid = uuid + 1;
        PlayerPrefs.Save();
    }

    public void ChangeScene(int n)
    {
        scene = n;
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Plot index is kept as "state_buildingId_buildingLevel_pro0_pro1_pro2_uuid"; a plot never
    /// saved is hidden and empty.
    /// </summary>
    public void GetGround(ref GroundItem item, int index)
    {
        string s = PlayerPrefs.GetString("ground" + index, "0_-1_0_0_0_0_-1");
        int[] v = s.GetInts('_');
        item.groundIndex = index;
        item.groundState = v[0];
        item.buildingId = v[1];
        item.buildingLevel = v[2];
        item.pro0 = v[3];
        item.pro1 = v[4];
        item.pro2 = v[5];
        item.uuid = v[6];
    }

    public void SaveGround(GroundItem item)
    {
        PlayerPrefs.SetString("ground" + item.groundIndex, string.Join("_", item.groundState, item.buildingId,
            item.buildingLevel, item.pro0, item.pro1, item.pro2, item.uuid));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Starts counting from the saved play time; returns it in seconds.
    /// </summary>
    public float GetPlaying()
    {
        playTime = PlayerPrefs.GetFloat("playing", 0);
        playStart = Time.time;
        return playTime;
    }

    /// <summary>
    /// Keeps the saved play time plus this session's, and the money.
    /// </summary>
    public void SavePlaying()
    {
        PlayerPrefs.SetFloat("playing", playTime + Time.time - playStart);
        SaveAllMoney();
    }
}
