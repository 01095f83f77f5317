using UnityEngine;

/// <summary>
/// Holds every screen; opens and closes them and says whether the camera may move.
/// </summary>
public class UIRoot : MonoBehaviour
{
    public static UIRoot Instance;
    public UIMain uiMain;
    public UITip uiTip;
    public UIMoney uiMoney;
    public UIMoney2 uiMoney2;
    public UIGuideView uiGuideView;
    public UIBuild uiBuild;
    public UILandLock uiLandLock;
    public UIShop2 uiShop2;
    public UISell uiSell;
    public UIScenes uiScenes;
    public UILoginReward uiLoginReward;
    public UIIncome uiIncome;
    public UISuper uiSuper;
    public UITableView uiTableView;
    public UIDayGet uiDayGet;
    public UIDayGet2 uiDayGet2;
    public UIAchievement uiAchievement;
    public UIGetBuilding uiGetBuilding;
    public UICarPeople uiCarPeople;
    public bool canMoveCamera = true;

    void Awake()
    {
        Instance = this;
    }

    public bool CanMoveCamera()
    {
        return canMoveCamera;
    }

    public void Open(UIBase ui)
    {
        ui.gameObject.SetActive(true);
        canMoveCamera = false;
        ui.Open();
    }

    /// <summary>
    /// Frees the camera even if another screen is still open, but not under a guide; the feature
    /// guides check canMoveCamera, so they open only once no screen or guide blocks it.
    /// </summary>
    public void Close(UIBase ui, bool updateGuide = true, bool playSound = true)
    {
        ui.gameObject.SetActive(false);
        canMoveCamera = !uiGuideView.gameObject.activeSelf;
        if (playSound)
        {
            SoundMgr.Instance.PlaySound(ProtobufMsg.Instance.sound.Items[2].ID);
        }
        if (updateGuide)
        {
            PlanMgr.Instance.UpdateGuideWhileCloseUI();
        }
    }
}
