/*
 * Shows the price of the next plot and, on Buy, charges for it. Level, currency and price all come
 * from the site row indexed by the number of plots owned. A purchase marks the chosen plot bought
 * (state 2), moves the first hidden plot (state 0) to for sale (state 1) and refreshes the plan
 * and camera limits.
 */
using UnityEngine.UI;

/// <summary>
/// Offer to buy a plot.
/// </summary>
public class UILandLock : UIBase
{
    public Text textBuy;
    private int groundIndex;

    public void Init(int groundIndex)
    {
        this.groundIndex = groundIndex;
        UIRoot.Instance.Open(this);
    }

    /// <summary>
    /// Every plot costs the site row of the plots bought so far (haveGround).
    /// </summary>
    public override void Open()
    {
        textBuy.text = ProtobufMsg.Instance.site.Items[GameData.Instance.haveGround].Number.GetLongString();
    }

    public void Buy()
    {
        var site = ProtobufMsg.Instance.site.Items[GameData.Instance.haveGround];
        // Openlevel is compared zero-based but shown plus one, replacing "_" in tip 261.
        if (GameData.Instance.level < site.Openlevel)
        {
            UIRoot.Instance.uiTip.Tip(LanguageMgr.Instance.GetById(261).Replace("_", (site.Openlevel + 1) + ""));
            return;
        }
        if (GameData.Instance.GetMoney((MoneyType)site.Coin) < site.Number)
        {
            UIRoot.Instance.uiTip.Tip(LanguageMgr.Instance.GetById(251));
            return;
        }
        // Coin in the row chooses the currency for both the check and the payment.
        GameData.Instance.SaveMoney((MoneyType)site.Coin, -site.Number);
        PlanMgr plan = PlanMgr.Instance;
        GroundItem item = plan.grounds[groundIndex];
        item.SetState(2);
        GameData.Instance.SaveGround(item);
        // The next hidden plot goes up for sale.
        for (int i = 0; i < plan.grounds.Count; i++)
        {
            if (plan.grounds[i].groundState == 0)
            {
                plan.grounds[i].SetState(1);
                GameData.Instance.SaveGround(plan.grounds[i]);
                break;
            }
        }
        // Raised only after the purchase, so the next price comes from the following site row.
        GameData.Instance.haveGround = GameData.Instance.haveGround + 1;
        plan.UpdateLockUI();
        plan.UpdateEndPos();
        plan.playerCamera.UpdateLitmit();
        UIRoot.Instance.Close(this);
    }
}
