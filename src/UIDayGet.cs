/*
 * Shows the daily task from DayNightMgr: day and sale count text, task description, reward,
 * progress and completion. Receive buttons and the red dot appear only when the task is complete;
 * otherwise the close object is shown. watch is 1 by default and becomes 2 after a completed
 * reward video. Close hands watch to DayNightMgr.GetEnd.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDayGet : UIBase
{
    public Text day;
    public Image progress;
    public Text progressText;
    public Text des;
    public Text reward;
    public Text isComplete;
    public GameObject receive;
    public GameObject receive2;
    public GameObject red;
    public GameObject closeObj;
    /// <summary>
    /// The value passed to GetEnd on close: 1 without a video, 2 after one.
    /// </summary>
    private int watch=1;
    public override void Open()
    {
        base.Open();
        Init();
    }

    void Init()
    {
        // Text 149 must split on '_' into at least three parts, with saleDay and getCount[1] put
        // between them.
        var dayParts = LanguageMgr.Instance.GetById(149).Split('_');
        day.text = dayParts[0]+GameData.Instance.saleDay + dayParts[1]+ DayNightMgr.getCount[1].GetLongString()+dayParts[2];
        des.text =LanguageMgr.Instance.GetById(154)+ DayNightMgr.GetTaskDescripts();
        reward.text = LanguageMgr.Instance.GetById(155)+DayNightMgr.GetNumber().GetLongString() + LanguageMgr.Instance.GetById(153);
        progress.fillAmount = DayNightMgr.GetProgress();
        progressText.text =  DayNightMgr.GetProgressText();
        bool isCom = DayNightMgr.GetComplete();
        isComplete.text = isCom?LanguageMgr.Instance.GetById(156): LanguageMgr.Instance.GetById(157);
        receive.SetActive(isCom);
        receive2.SetActive(isCom);
        closeObj.SetActive(!isCom);
        red.SetActive(isCom);
        // Reset on each open so a video watched earlier does not carry over.
        watch = 1;
    }

    public void Close()
    {
        // The screen is closed before GetEnd is called with the watch result.
        UIRoot.Instance.Close(this,true,false);
        DayNightMgr.GetEnd(watch);
    }

    public void WatchVedio()
    {
        bool ready = UnityCall.Instance.CheckReady();
        if (!ready)
        {
            // Text 163 is shown when no video is ready, and nothing else happens.
            UIRoot.Instance.uiTip.Tip(LanguageMgr.Instance.GetById(163));
            return;
        }
        UnityCall.Instance.RewardVedio(OnWatch, OnVedioCancel, OnVedioFail);
        
    }
    private void OnWatch()
    {
        // Only a completed video sets 2; the cancel and fail callbacks leave watch at 1.
        watch = 2;
        // Hiding the second receive button keeps it from starting another video.
        receive2.SetActive(false);
        var json = EasyCode.StringToJsonShoppingStreet("from", "buff(5)");
        UnityCall.Instance.sendEvent("rewardvideo_active", json);
    }
    private void OnVedioFail()
    {

    }
    private void OnVedioCancel()
    {

    }
}
