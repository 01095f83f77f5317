using UnityEngine;
using UnityEngine.UI;

/// <summary>The HUD: money, income per second, sale and more-people timers, bonus and task marks.</summary>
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

    void Update() { } // issue 5

    public void Init() { } // issue 5
    public void UpdateMoney() { } // issue 5
    public void UpdateUIGetSecond(int num) { } // issue 5
    public void MoveSwitchOnCilck() { } // issue 5
    public void UpdateEraningText(float earning) { } // issue 5
    public void MoneyEffect() { } // issue 5
    public void SaleUpdate(float progress) { } // issue 5
    public void SaleText(float second) { } // issue 5
    public void SaleEnd() { } // issue 5
    public void MorePeopleUpdate(float progress) { } // issue 5
    public void MorePeopleText(float second) { } // issue 5
    public void MorePeopleEnd() { } // issue 5
    public void CarPeople() { } // issue 5
    public void GuideCarPeople() { } // issue 5
    public void SuperBack() { } // issue 5
    public void TaskGet(bool complete) { } // issue 5
    public void UpdateAchieveRed(bool red) { } // issue 5
    public void Watch(int type) { } // issue 5
}
