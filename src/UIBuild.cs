/*
 * Picks a house type to build on a chosen ground. Init stores the ground and opens the screen, and
 * Open then runs UIInit. UIInit creates one row per house once and refreshes every row with name,
 * sprite, cost, score and a click handler. It marks the row full when this type has reached its
 * cap for the current mission, and greys it when gold is short. ClickBuyBuilding rechecks gold and
 * the cap, then spends gold, puts the building on the stored ground, closes the screen and
 * advances the guide.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBuild : UIBase
{
    public GameObject buildingItem;

    public Transform grid;
    public Transform guide;



    /// <summary>
    /// Set by Init; ClickBuyBuilding builds on this ground, so Init must run before any row is
    /// clicked.
    /// </summary>
    private GroundItem curOpenItem;
    public override void Open()
    {
        UIInit();
    }

    void UIInit()
    {
        var houseList = ProtobufMsg.Instance.house;
        // Rows are made once, so later opens reuse them and rely on grid child i matching house i.
        if (grid.childCount == 0)
        {
            for (int i = 0; i < houseList.Items.Count; i++)
            {
                GameObject go = GameObject.Instantiate(buildingItem);
                go.transform.SetParent(grid);
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
            }
        }
        for (int i = 0; i < houseList.Items.Count; i++)
        {
            BuildItem item = grid.GetChild(i).GetComponent<BuildItem>();
            item.imageLock.gameObject.SetActive(false);
            item.imageLockBG.gameObject.SetActive(false);
            item.imagefullBG.gameObject.SetActive(false);
            item.imagefull.gameObject.SetActive(false);
            item.news.gameObject.SetActive(false);
            // Clearing the material undoes an earlier grey-out when gold now covers the cost.
            item.imageBuilding.material = null;

            var buildingName = LanguageMgr.Instance.GetById(houseList.Items[i].Name);
            var buildImage = houseList.Items[i].BuildImage;
            var score = houseList.Items[i].Score;
            // BuildValue lists a per-mission cap separated by '_'. Example: "1_2_3" with
            // gameMission 1 gives a cap of 2.
            var buildValue = houseList.Items[i].BuildValue.GetInts('_');
            var curType = PlanMgr.Instance.GetBuildingTypeNum(i);
            var maxType = buildValue[PlanMgr.Instance.gameMission];
            var level = GameData.Instance.level;
            var openLevel = houseList.Items[i].OpenLevel;
            item.textBuildingName.text = buildingName;
            // The sprite is loaded by row index under UI/Hourse, so sprite files are named 0, 1, 2
            // and so on.
            item.imageBuilding.sprite = Resources.Load<Sprite>("UI/Hourse/" + i);
            item.imageBuilding.SetNativeSize();
            long needGold = System.Convert.ToInt64(ProtobufMsg.Instance.house.Items[i].NeedGold);
            item.textProgress.text = needGold.GetLongString();
            item.score.text = score + "";
            item.buildingId = i;
            // A per-iteration copy is needed because a for-loop variable is shared, so capturing i
            // would make every button use the final value.
            int index = i;
            // Rows are reused, so old listeners are removed first; otherwise each open would add
            // another buy call.
            item.buttonClick.onClick.RemoveAllListeners();
            item.buttonClick.onClick.AddListener(() =>
            {
                ClickBuyBuilding(index);
            });

            item.imageLock.gameObject.SetActive(false);
            // Full rows stay clickable; ClickBuyBuilding shows the refusal tip instead.
            if (curType >= maxType)
            {
                item.imagefullBG.gameObject.SetActive(true);
                item.imagefull.gameObject.SetActive(true);
            }
            if (GameData.Instance.GetMoney(MoneyType.Gold) < needGold)
            {
                // Unaffordable rows get the first MatMgr material but remain clickable.
                item.imageBuilding.material = MatMgr.Instance.mat[0];
            }

        }
    }
    public void ClickBuyBuilding(int buildingId)
    {
        long money = GameData.Instance.GetMoney(MoneyType.Gold);
        long needGold = System.Convert.ToInt64(ProtobufMsg.Instance.house.Items[buildingId].NeedGold);
        // Gold is checked again at click time because the row's look may be out of date.
        if (money < needGold)
        {
            UIRoot.Instance.uiTip.Tip(LanguageMgr.Instance.GetById(251));
            return;
        }
        var curType = PlanMgr.Instance.GetBuildingTypeNum(buildingId);
        var buildValue = ProtobufMsg.Instance.house.Items[buildingId].BuildValue.GetInts('_');
        var maxType = buildValue[PlanMgr.Instance.gameMission];
        if (curType >= maxType)
        {
            UIRoot.Instance.uiTip.Tip(LanguageMgr.Instance.GetById(103));
            return;
        }
        // Gold is deducted before the building is created.
        GameData.Instance.SaveMoney(MoneyType.Gold, -needGold);//建筑消耗
        var ground = curOpenItem;
        ground.buildingId = buildingId;
        PlanMgr.Instance.GenerateBuilding(ground);
        UIRoot.Instance.Close(UIRoot.Instance.uiBuild);
        PlanMgr.Instance.GuideFirstLevel();
    }

    /// <summary>
    /// Lets other code refresh affordability after money changes, and skips the work while hidden;
    /// the next Open refreshes anyway.
    /// </summary>
    public void UpdateColor()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        UIInit();
    }
    public void Init(GroundItem _item)
    {
        curOpenItem = _item;
        UIRoot.Instance.Open(this);
    }
}
