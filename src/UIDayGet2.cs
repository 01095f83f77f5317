/*
 * Shows the daily task and pays its gold reward. Open fills the texts and caches the reward in
 * money. Double plays a reward video whose callback sets money to twice the base reward. Get pays
 * money only when the task is complete, then marks it claimed via DayGot, shows a tip, closes,
 * shows an interstitial and sends an analytics event. GuideClose pays the doubled amount directly.
 */
using UFramework;
using UnityEngine;
using UnityEngine.UI;

public class UIDayGet2 : UIBase
{
    public Text des;
    public Text desProgress;
    public Text desReward;
    public Image progress;
    public Text isComplete;
    public GameObject red;
    public GameObject getObj;
    public GameObject doubleObj;
    public GameObject closeObj;
    /// <summary>
    /// Amount Get pays; set by Open and doubled by the video callback.
    /// </summary>
    long money;
    private void Start()
    {

    }

    public override void Open()
    {
        base.Open();
        des.text=DayNightMgr.GetTaskDescripts();
        desProgress.text =DayNightMgr.GetProgressText();
        desReward.text = LanguageMgr.Instance.GetById(155) + DayNightMgr.GetNumber().GetLongString()
            +LanguageMgr.Instance.GetById(153);
        progress.fillAmount =   DayNightMgr.GetProgress();
        bool isCom = DayNightMgr.GetComplete();
        isComplete.text = isCom ? LanguageMgr.Instance.GetById(156) : LanguageMgr.Instance.GetById(157);
        red.SetActive(isCom);
        getObj.SetActive(isCom);
        doubleObj.SetActive(isCom);
        closeObj.SetActive(!isCom);

        // Cached so Get pays the amount shown, or the doubled amount after a video.
        money = DayNightMgr.GetNumber();
    }

    public void Get()
    {
        // Completion is checked again because Get can be called without the button being shown.
        bool isCom = DayNightMgr.GetComplete();
        if(!isCom)
        {
            return;
        }
        GameData.Instance.SaveMoney(MoneyType.Gold, money);
        UIRoot.Instance.uiMain.TaskGet(false);
        DayNightMgr.DayGot();
        // The second argument is true only after doubling, because OnWatch hides doubleObj.
        UIRoot.Instance.uiMoney.Tip(money.GetLongString(),!doubleObj.activeSelf);
        Close();
        // The interstitial is requested after the screen is closed.
        UnityCall.Instance.InterstitialVedio(null,null,null);
        var json = EasyCode.StringToJsonShoppingStreet("from", "main");
        UnityCall.Instance.sendEvent("dayTask", json);
    }

    public void Double()
    {
        bool ready = UnityCall.Instance.CheckReady();
        if (!ready)
        {
            UIRoot.Instance.uiTip.Tip(LanguageMgr.Instance.GetById(163));
            return;
        }
        UnityCall.Instance.RewardVedio(OnWatch, null, null);
       
    }

    private void OnWatch()
    {
        // Computed from the base reward, not from money, so a second video cannot quadruple it.
        money = DayNightMgr.GetNumber()*2;
        // Hiding the double button blocks further videos and tells Get the reward was doubled.
        doubleObj.SetActive(false);
        var json = EasyCode.StringToJsonShoppingStreet("from", "buff(4)");
        UnityCall.Instance.sendEvent("rewardvideo_active", json);
    }

    public void Close()
    {
        UIRoot.Instance.Close(this);
    }
    /// <summary>
    /// Guide path that pays double without a video while the task is complete (DayGot marks the
    /// reward claimed); otherwise it only closes.
    /// </summary>
    public void GuideClose()
    {
        if (!DayNightMgr.GetComplete())
        {
            Close();
            return;
        }
        // Example: a base reward of 500 pays 1000.
        var reward = DayNightMgr.GetNumber()*2;
        GameData.Instance.SaveMoney(MoneyType.Gold, reward);
        UIRoot.Instance.uiMain.TaskGet(false);
        DayNightMgr.DayGot();
        UIRoot.Instance.uiMoney.Tip(reward.GetLongString());
        Close();
    }
}
