using UnityEngine;
using UnityEngine.AI;

/// <summary>A visitor, thief or car: walks to a plot with a free seat, eats, pays, goes to the exit.</summary>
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

    void Update() { } // issue 7

    public void PeopleInit(int id) { } // issue 7
    public void CarInit(int id) { } // issue 7
    public void ClickThief() { } // issue 7
    public void BtnThief(int type) { } // issue 7
    public void SetHPActive(bool active) { } // issue 7
}
