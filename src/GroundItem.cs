using UnityEngine;

/// <summary>One plot of the street: state 0 hidden, 1 for sale, 2 bought; its building and offers.</summary>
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

    void Update() { } // issue 6

    public void SetState(int state) { } // issue 6
    public void DisableAnim() { } // issue 6
    public void EnableAnim() { } // issue 6
    public void UpdateLittleObj() { } // issue 6
    public void Click() { } // issue 6
    public void PlanSale() { } // issue 6
}
