using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Upgrades of a built plot (capacity, shop power, wait time, building level) and its sale.
/// </summary>
public class UIShop2 : UIBase
{
    public Transform guide0;
    public Text textName;
    // Now: seats, shop power, wait time, building level; then what the next step costs.
    public Text textCapcity;
    public Text textShopPower;
    public Text textWaitTime;
    public Text textLevel;
    public Text goldCapcity;
    public Text goldShopPower;
    public Text goldWaitTime;
    public Text goldLevel;
    private GroundItem item;

    public void Init(int groundIndex)
    {
        item = PlanMgr.Instance.grounds[groundIndex];
        UIRoot.Instance.Open(this);
    }

    public override void Open()
    {
        PlanMgr plan = PlanMgr.Instance;
        int id = item.buildingId;
        textName.text = LanguageMgr.Instance.GetById(ProtobufMsg.Instance.house.Items[id].Name);
        textCapcity.text = plan.capcity[id][item.pro0] + "";
        textShopPower.text = plan.shopPower[id][item.pro1] + "";
        textWaitTime.text = plan.waitTime[id][item.pro2] + "";
        textLevel.text = (item.buildingLevel + 1) + "";
        goldCapcity.text = CostText(plan.capcityGold[id], item.pro0);
        goldShopPower.text = CostText(plan.shopPowerGold[id], item.pro1);
        goldWaitTime.text = CostText(plan.waitTimeGold[id], item.pro2);
        goldLevel.text = CostText(plan.reformGold[id], item.buildingLevel);
    }

    // The cost of the step after step, or the top-level text at the table's end.
    string CostText(long[] gold, int step)
    {
        if (step >= gold.Length)
        {
            return LanguageMgr.Instance.GetById(262);
        }
        return gold[step].GetLongString();
    }

    /// <summary>
    /// type 0 capacity (pro0), 1 shop power (pro1), 2 wait time (pro2), 3 building level. The
    /// *Gold table of the type gives the cost of the next step; its end is the top.
    /// </summary>
    public void LevelUp(int type)
    {
        PlanMgr plan = PlanMgr.Instance;
        int id = item.buildingId;
        long[] gold;
        int step;
        if (type == 0)
        {
            gold = plan.capcityGold[id];
            step = item.pro0;
        }
        else if (type == 1)
        {
            gold = plan.shopPowerGold[id];
            step = item.pro1;
        }
        else if (type == 2)
        {
            gold = plan.waitTimeGold[id];
            step = item.pro2;
        }
        else
        {
            gold = plan.reformGold[id];
            step = item.buildingLevel;
        }
        if (step >= gold.Length)
        {
            UIRoot.Instance.uiTip.Tip(LanguageMgr.Instance.GetById(262));
            return;
        }
        if (GameData.Instance.GetMoney(MoneyType.Gold) < gold[step])
        {
            UIRoot.Instance.uiTip.Tip(LanguageMgr.Instance.GetById(251));
            return;
        }
        GameData.Instance.SaveMoney(MoneyType.Gold, -gold[step]);
        if (type == 0)
        {
            item.pro0 += 1;
        }
        else if (type == 1)
        {
            item.pro1 += 1;
        }
        else if (type == 2)
        {
            item.pro2 += 1;
        }
        else
        {
            item.buildingLevel += 1;
        }
        GameData.Instance.SaveGround(item);
        if (type == 3)
        {
            // The mesh follows the reform stage of the new level.
            plan.GenerateBuilding(item);
            plan.GenerateEffect(plan.effectBuildingLevelUp, item.transform.position);
            item.ui.level.text = (item.buildingLevel + 1) + "";
        }
        else
        {
            plan.UpdateGuest(item);
            plan.UpdateGetSecond();
            plan.UpdateCanLevelUp();
        }
        Open();
    }

    public void OpenSell()
    {
        UIRoot.Instance.Close(this, false);
        UIRoot.Instance.uiSell.Init(item);
    }
}
