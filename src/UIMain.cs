using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD: money, income per second, sale and more-people timers, bonus and task marks.
/// </summary>
public class UIMain : UIBase
{
    public Text getSecond;
    public int getSecondNum;
    public Text gold;
    public Text diamond;
    public Text smile;
    public Text earningText;
    public Image saleProgress;
    public Text saleText;
    public Image morePeople;
    public Text morePeopleText;
    public GameObject carPeopleBtn;
    public Transform bonusParent;
    public GameObject taskObj;
    public GameObject lucky;
    public bool isBonus;
    public bool canShow;

    public GameObject achieveRed;
    public GameObject taskRed;
    // The bonus (super show) offer comes back every bonusTime seconds while it may show.
    public float bonusTime = 60;
    float bonusCount;
    float achieveCount;

    void Update()
    {
        canShow = !GameData.Instance.Lock(5) && !PlanMgr.isSuperDancing;
        if (canShow && !isBonus)
        {
            bonusCount += Time.deltaTime;
            if (bonusCount >= bonusTime)
            {
                bonusCount = 0;
                isBonus = true;
                bonusParent.gameObject.SetActive(true);
            }
        }
        achieveCount += Time.deltaTime;
        if (achieveCount >= 1)
        {
            achieveCount = 0;
            UIRoot.Instance.uiAchievement.UpdateAchieveCanGet();
        }
    }

    /// <summary>
    /// getSecond holds a plain int, since PlanMgr.UpdateGetSecond parses it back.
    /// </summary>
    public void Init()
    {
        UpdateUIGetSecond(0);
        UpdateMoney();
        UpdateEraningText(PlanMgr.Instance.GetEarning());
        isBonus = false;
        bonusParent.gameObject.SetActive(false);
        SaleEnd();
        MorePeopleEnd();
    }

    /// <summary>
    /// Also the for-sale signs and the level-up arrows, which follow the gold.
    /// </summary>
    public void UpdateMoney()
    {
        gold.text = GameData.Instance.GetMoney(MoneyType.Gold).GetLongString();
        diamond.text = GameData.Instance.GetMoney(MoneyType.Diamond).GetLongString();
        smile.text = GameData.Instance.GetMoney(MoneyType.Smile).GetLongString();
        PlanMgr.Instance.UpdateLockUI();
        PlanMgr.Instance.UpdateCanLevelUp();
    }

    public void UpdateUIGetSecond(int num)
    {
        getSecondNum = num;
        getSecond.text = num.ToString();
    }

    public void MoveSwitchOnCilck()
    {
        PlanMgr.Instance.moveSwitch = !PlanMgr.Instance.moveSwitch;
        PlanMgr.Instance.UpdateMoveState();
    }

    /// <summary>
    /// The earning multiplier, e.g. "x1.5".
    /// </summary>
    public void UpdateEraningText(float earning)
    {
        earningText.text = "x" + earning;
    }

    /// <summary>
    /// The earning text swells and shrinks back.
    /// </summary>
    public void MoneyEffect()
    {
        Transform t = earningText.transform;
        t.localScale = Vector3.one * 1.5f;
        DOTween.To(() => t.localScale.x, v => t.localScale = Vector3.one * v, 1f, 0.5f);
    }

    public void SaleUpdate(float progress)
    {
        saleProgress.fillAmount = progress;
    }

    public void SaleText(float second)
    {
        saleText.text = TimeText(second);
    }

    public void SaleEnd()
    {
        saleProgress.fillAmount = 0;
        saleText.text = "";
    }

    public void MorePeopleUpdate(float progress)
    {
        morePeople.fillAmount = progress;
    }

    public void MorePeopleText(float second)
    {
        morePeopleText.text = TimeText(second);
    }

    public void MorePeopleEnd()
    {
        morePeople.fillAmount = 0;
        morePeopleText.text = "";
    }

    // 75.4 -> "01:15"
    string TimeText(float second)
    {
        int s = (int)second;
        return (s / 60).ToString("00") + ":" + (s % 60).ToString("00");
    }

    public void CarPeople()
    {
        PlanMgr.Instance.PeopleDriveCar();
        PlanMgr.Instance.MorePeople();
    }

    /// <summary>
    /// The car-people guide gives the car people without a video.
    /// </summary>
    public void GuideCarPeople()
    {
        CarPeople();
    }

    public void SuperBack()
    {
        isBonus = false;
        bonusParent.gameObject.SetActive(false);
        UIRoot.Instance.Open(UIRoot.Instance.uiSuper);
    }

    public void TaskGet(bool complete)
    {
        taskRed.SetActive(complete);
    }

    public void UpdateAchieveRed(bool red)
    {
        achieveRed.SetActive(red);
    }

    /// <summary>
    /// A rewarded video, then the reward of type (1 money car, 2 black car, 3 super show,
    /// 4 all-double sale); with no video ready the tip 163.
    /// </summary>
    public void Watch(int type)
    {
        UnityCall.Instance.RewardVedio(() => PlanMgr.Instance.WatchedCallBack(type), null, () =>
        {
            UIRoot.Instance.uiTip.Tip(LanguageMgr.Instance.GetById(163));
        });
    }
}
