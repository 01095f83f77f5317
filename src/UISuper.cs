using UnityEngine;

/// <summary>
/// Offer of the super show: a rewarded video starts the dancers.
/// </summary>
public class UISuper : UIBase
{
    public GameObject doubleObj;

    public void Watch()
    {
        if (!UnityCall.Instance.CheckReady())
        {
            UIRoot.Instance.uiTip.Tip(LanguageMgr.Instance.GetById(163));
            return;
        }
        UnityCall.Instance.RewardVedio(OnWatch, null, null);
    }

    void OnWatch()
    {
        PlanMgr.Instance.WatchedCallBack(3);
        UIRoot.Instance.Close(this);
    }

    /// <summary>
    /// Guide path: the show starts without a video.
    /// </summary>
    public void GuideClose()
    {
        PlanMgr.Instance.SuperShow();
        UIRoot.Instance.Close(this);
    }
}
