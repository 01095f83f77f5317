using System;
using System.Globalization;
using UnityEngine.UI;

/// <summary>
/// Offline income: seconds away x income per second when the player left.
/// </summary>
public class UIIncome : UIBase
{
    public Text income;
    long money;

    public override void Open()
    {
        money = (long)GetOfflineSecond() * EasyCode.OfflineIncome();
        income.text = money.GetLongString();
    }

    /// <summary>
    /// Seconds since the time EasyCode.OfflineTime kept, 0 when none was kept.
    /// </summary>
    public int GetOfflineSecond()
    {
        string offline = EasyCode.OnlineTimeString();
        if (offline == string.Empty)
        {
            return 0;
        }
        DateTime time = DateTime.ParseExact(offline, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        return (int)(DateTime.Now - time).TotalSeconds;
    }

    public void Get()
    {
        GameData.Instance.SaveMoney(MoneyType.Gold, money);
        UIRoot.Instance.uiMoney.Tip(money.GetLongString());
        UIRoot.Instance.Close(this);
    }
}
