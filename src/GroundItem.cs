using UnityEngine;

/// <summary>
/// One plot of the street: state 0 hidden, 1 for sale, 2 bought; its building and offers.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class GroundItem : MonoBehaviour
{
    public int groundIndex;
    public int groundState;
    public int buildingId = -1;
    public int buildingLevel;
    public int pro0;
    public int pro1;
    public int pro2;
    public int uuid = -1;
    public Animator anim;
    public BuildingUIController ui;
    public GameObject buildingObj;
    public GameObject moveObj;
    public GameObject saleObj;
    public UIBuildingLock lockBuilding;
    public GameObject[] other = new GameObject[4];
    public int guest;
    public int guestReally;
    public bool isDouble;
    public bool couldClick;
    public float doubleSec;

    void Update()
    {
        // A doubled shop counts its seconds down and loses the double at 0.
        if (isDouble == true)
        {
            doubleSec -= Time.deltaTime;
            if (doubleSec <= 0)
            {
                doubleSec = 0;
                isDouble = false;
                saleObj.SetActive(PlanMgr.allDouble);
                PlanMgr.Instance.UpdateOpenLevel();
            }
        }
        else if (saleObj.activeSelf == true && PlanMgr.allDouble == false)
        {
            // The all-double sale is over.
            saleObj.SetActive(false);
        }
        // A sale on offer shows the time left to take it.
        if (couldClick == true && ui != null)
        {
            ui.sale.fillAmount = PlanMgr.Instance.doubleTempTime / PlanMgr.Instance.doubleTempTimeMax;
        }
    }

    /// <summary>
    /// other[0] is the empty plot's decoration, other[1] the for-sale sign, other[2] the bought
    /// plot; other[3] belongs to UIBuildingLock. State 0 shows none of them.
    /// </summary>
    public void SetState(int state)
    {
        groundState = state;
        other[0].SetActive(state == 2 && buildingId == -1);
        other[1].SetActive(state == 1);
        other[2].SetActive(state == 2);
    }

    public void DisableAnim()
    {
        if (anim != null)
        {
            anim.enabled = false;
        }
    }

    public void EnableAnim()
    {
        if (anim != null)
        {
            anim.enabled = true;
        }
    }

    /// <summary>
    /// Takes the animator of the building it carries; the empty plot's decoration shows only
    /// without a building.
    /// </summary>
    public void UpdateLittleObj()
    {
        if (buildingObj != null)
        {
            anim = buildingObj.GetComponent<Animator>();
        }
        else
        {
            anim = null;
        }
        other[0].SetActive(groundState == 2 && buildingObj == null);
    }

    /// <summary>
    /// The level badge's button: takes a sale on offer (the shop pays double for dbTime seconds),
    /// otherwise opens the shop's upgrades.
    /// </summary>
    public void Click()
    {
        if (couldClick == true)
        {
            isDouble = true;
            doubleSec = PlanMgr.Instance.dbTime;
            couldClick = false;
            ui.saleObj.SetActive(false);
            PlanMgr.Instance.isSaling = 1;
            saleObj.SetActive(true);
            saleObj.transform.GetChild(0).GetComponent<Animator>().SetInteger("state", 21);
        }
        else
        {
            UIRoot.Instance.uiShop2.Init(groundIndex);
        }
    }

    /// <summary>
    /// Shows the sale sign while the all-double sale runs.
    /// </summary>
    public void PlanSale()
    {
        saleObj.SetActive(true);
        saleObj.transform.GetChild(0).GetComponent<Animator>().SetInteger("state", 21);
    }
}
