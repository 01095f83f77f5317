using UnityEngine.UI;

/// <summary>
/// The lucky wheel: a turn costs need smiles and gives one of the gold slots, or from the last
/// slot an earning buff of buffNum.
/// </summary>
public class UITableView : UIBase
{
    public Text smileNeed;
    public int need = 10;
    public long[] golds = { 100, 200, 500, 1000, 2000 };
    public float buffNum = 0.5f;

    public override void Open()
    {
        smileNeed.text = need.ToString();
    }

    public void Turn()
    {
        if (GameData.Instance.GetMoney(MoneyType.Smile) < need)
        {
            UIRoot.Instance.uiTip.Tip(LanguageMgr.Instance.GetById(252));
            return;
        }
        GameData.Instance.SaveMoney(MoneyType.Smile, -need);
        TurnReward();
    }

    /// <summary>
    /// The guide's turn is free.
    /// </summary>
    public void GuideTurn()
    {
        TurnReward();
    }

    void TurnReward()
    {
        int slot = UnityEngine.Random.Range(0, golds.Length + 1);
        if (slot == golds.Length)
        {
            PlanMgr.Instance.AddBuff(buffNum);
            return;
        }
        GameData.Instance.SaveMoney(MoneyType.Gold, golds[slot]);
        UIRoot.Instance.uiMoney.Tip(golds[slot].GetLongString());
    }
}
