using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Daily login reward, opened on a new calendar day; the rewards go round, counted by the
/// PlayerPrefs key "LoginRewardGetTimes" that a scene reset keeps.
/// </summary>
public class UILoginReward : UIBase
{
    public long[] rewards = { 100, 200, 300, 500, 800, 1200, 2000 };
    public Text reward;

    public override void Open()
    {
        reward.text = GetReward().GetLongString();
    }

    /// <summary>
    /// The first start of a calendar day counts a login day and offers the reward.
    /// </summary>
    public void Login()
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (PlayerPrefs.GetString("loginDate", string.Empty) == today)
        {
            return;
        }
        PlayerPrefs.SetString("loginDate", today);
        GameData.Instance.logindays = GameData.Instance.logindays + 1;
        UIRoot.Instance.Open(this);
    }

    public void Get()
    {
        long money = GetReward();
        GameData.Instance.SaveMoney(MoneyType.Gold, money);
        PlayerPrefs.SetInt("LoginRewardGetTimes", PlayerPrefs.GetInt("LoginRewardGetTimes", 0) + 1);
        UIRoot.Instance.uiMoney.Tip(money.GetLongString());
        UIRoot.Instance.Close(this);
    }

    long GetReward()
    {
        return rewards[PlayerPrefs.GetInt("LoginRewardGetTimes", 0) % rewards.Length];
    }
}
