using UnityEngine.UI;

/// <summary>
/// Sells the building of a plot for half its price.
/// </summary>
public class UISell : UIBase
{
    public Text textGold;
    private GroundItem item;

    public void Init(GroundItem item)
    {
        this.item = item;
        UIRoot.Instance.Open(this);
    }

    public override void Open()
    {
        textGold.text = SellGold().GetLongString();
    }

    long SellGold()
    {
        return System.Convert.ToInt64(ProtobufMsg.Instance.house.Items[item.buildingId].NeedGold) / 2;
    }

    /// <summary>
    /// Pays half the house's price back; CleanBuilding empties the plot and closes this screen.
    /// </summary>
    public void Sell()
    {
        GameData.Instance.SaveMoney(MoneyType.Gold, SellGold());
        PlanMgr.Instance.CleanBuilding(item);
    }
}
