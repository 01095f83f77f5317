using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A visitor, thief or car: walks to a plot with a free seat, eats, pays, goes to the exit.
/// </summary>
public class PeopleController : MonoBehaviour
{
    public int peopleId;
    public bool needRay;
    public Transform toTrans;
    public Transform endTransform;
    public NavMeshAgent navmeshAgent;
    public bool isEatting;
    public int consumerSurplus;
    public int consumerPower;

    private GroundItem ground;
    // The uuid of the shop whose seat was taken, or -1 (no shop) once a swap or a sale has
    // changed the plot's uuid: the seat stays lost even if the shop comes back.
    private int seatUuid;
    private float eatTime;
    private bool isCar;
    private HPController hpController;

    void Update()
    {
        if (ground != null && ground.uuid != seatUuid)
        {
            seatUuid = -1;
        }
        if (isEatting == true)
        {
            eatTime -= Time.deltaTime;
            if (eatTime <= 0)
            {
                Pay();
            }
            return;
        }
        if (toTrans == null)
        {
            return;
        }
        // Arrived within one unit, the distance at which ThiefController also ends a thief.
        if (Vector3.Distance(transform.position, toTrans.position) >= 1)
        {
            return;
        }
        if (toTrans == endTransform)
        {
            Leave();
        }
        else if (ground.buildingId == -1 || ground.uuid != seatUuid)
        {
            // The shop was sold or swapped on the way (its seats were cleared): look for another.
            ground = null;
            NextTarget();
        }
        else
        {
            isEatting = true;
            eatTime = PlanMgr.Instance.waitTime[ground.buildingId][ground.pro2];
            ground.guestReally++;
            PlanMgr.Instance.UpdateGuest(ground);
            PlanMgr.Instance.UpdateHPActive();
        }
    }

    public void PeopleInit(int id)
    {
        PlanMgr plan = PlanMgr.Instance;
        peopleId = id;
        needRay = id == 0;
        consumerPower = plan.consumerPower[id][plan.gameMission];
        consumerSurplus = consumerPower;
        navmeshAgent = GetComponent<NavMeshAgent>();
        if (needRay == true)
        {
            endTransform = plan.endTransform;
            // A thief takes no seat: it crosses the street to the exit unless it is caught.
            toTrans = endTransform;
            navmeshAgent.SetDestination(toTrans.position);
            ThiefController thief = GetComponent<ThiefController>();
            thief.endTransform = endTransform;
            thief.toTrans = toTrans;
            thief.navmeshAgent = navmeshAgent;
            return;
        }
        NextTarget();
    }

    public void CarInit(int id)
    {
        PlanMgr plan = PlanMgr.Instance;
        peopleId = id;
        isCar = true;
        consumerPower = plan.consumerPower[id][plan.gameMission];
        consumerSurplus = consumerPower;
        navmeshAgent = GetComponent<NavMeshAgent>();
        endTransform = plan.endTransform;
        toTrans = endTransform;
        navmeshAgent.SetDestination(toTrans.position);
    }

    public void ClickThief()
    {
        if (needRay == true)
        {
            BtnThief(0);
        }
    }

    public void BtnThief(int type)
    {
        int gold = consumerPower * (type + 1);
        GameData.Instance.MoneyNotSave(MoneyType.Gold, gold);
        PlanMgr.Instance.GenerateIncome(transform.position, gold, false);
        PlanMgr.Instance.GenerateEffect(PlanMgr.Instance.effectGold, transform.position);
        Remove();
    }

    public void SetHPActive(bool active)
    {
        if (hpController == null)
        {
            if (active == false)
            {
                return;
            }
            hpController = Instantiate(PlanMgr.Instance.hpItem).GetComponent<HPController>();
            hpController.transform.SetParent(PlanMgr.Instance.hpNode);
            hpController.transform.localScale = Vector3.one;
            hpController.people = this;
            PlanMgr.Instance.hpList.Add(hpController);
        }
        hpController.gameObject.SetActive(active);
    }

    /// <summary>
    /// A random built plot with a free seat while money is left, else the exit.
    /// </summary>
    private void NextTarget()
    {
        PlanMgr plan = PlanMgr.Instance;
        // The exit of now: it moves out as more plots open.
        endTransform = plan.endTransform;
        toTrans = endTransform;
        if (consumerSurplus > 0)
        {
            List<GroundItem> free = new List<GroundItem>();
            for (int i = 0; i < plan.grounds.Count; i++)
            {
                GroundItem g = plan.grounds[i];
                if (g.buildingId != -1 && g.guest < plan.capcity[g.buildingId][g.pro0])
                {
                    free.Add(g);
                }
            }
            if (free.Count > 0)
            {
                ground = free[Random.Range(0, free.Count)];
                ground.guest++;
                seatUuid = ground.uuid;
                toTrans = ground.transform;
            }
        }
        navmeshAgent.SetDestination(toTrans.position);
    }

    /// <summary>
    /// Pays min(shop power, money left) x earning, x2 on a doubled shop, and frees the seat; a shop
    /// sold meanwhile has cleared its seats and takes nothing; after a swap the seat is no longer
    /// counted.
    /// </summary>
    private void Pay()
    {
        PlanMgr plan = PlanMgr.Instance;
        isEatting = false;
        if (ground.buildingId != -1)
        {
            int spend = System.Math.Min(plan.shopPower[ground.buildingId][ground.pro1], consumerSurplus);
            consumerSurplus -= spend;
            float earning = plan.GetEarning();
            if (ground.isDouble == true)
            {
                earning *= 2;
            }
            long gold = (long)(spend * earning);
            GameData.Instance.MoneyNotSave(MoneyType.Gold, gold);
            plan.GenerateIncome(ground.transform, gold, ground.isDouble);
            plan.GenerateEffect(plan.effectGold, ground.transform.position);
            if (ground.uuid == seatUuid)
            {
                ground.guest--;
                ground.guestReally--;
            }
            plan.UpdateGuest(ground);
        }
        ground = null;
        NextTarget();
    }

    private void Leave()
    {
        if (isCar == true)
        {
            GameData.Instance.MoneyNotSave(MoneyType.Gold, consumerPower);
            PlanMgr.Instance.GenerateIncome(transform, consumerPower, false, false);
            PlanMgr.Instance.GenerateEffect(PlanMgr.Instance.effectGold, transform.position);
        }
        else if (needRay == false && consumerSurplus == 0)
        {
            GameData.Instance.MoneyNotSave(MoneyType.Smile, 1);
        }
        Remove();
    }

    private void Remove()
    {
        if (hpController != null)
        {
            PlanMgr.Instance.hpList.Remove(hpController);
            Destroy(hpController.gameObject);
        }
        PlanMgr.Instance.RemovePeople(this);
    }
}
