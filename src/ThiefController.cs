/*
 * Moves nothing itself, but watches an agent's target and times a search. Each frame it measures
 * the distance to toTrans and destroys itself once toTrans is endTransform and closer than 1 unit.
 * Otherwise it counts thiefTime down. Once thiefTime is below zero, it scans PlanMgr's people list
 * for the nearest non-null entry without needRay, and gives up if none exists or the nearest is
 * over 10 units away.
 */
using UnityEngine;
using UnityEngine.AI;

public class ThiefController : MonoBehaviour
{
    public int id;
    public bool needThief=false;
    public Transform endTransform;
    public Transform toTrans;
    public float thiefTime = 10;
    public NavMeshAgent navmeshAgent;
    /// <summary>
    /// Public so the last measured distance to toTrans can be read; it keeps its old value while
    /// toTrans is null.
    /// </summary>
    public float away;
    void Start()
    {

    }
   
    void Update()
    {
        // Distance is read only when there is a target.
        if (toTrans != null)
        {
            away = Vector3.Distance(transform.position, toTrans.position);
        }
        // Returning right after Destroy skips the countdown and search for the rest of this frame.
        if (toTrans != null && toTrans == endTransform && away < 1)
        {
            Destroy(gameObject);
            return;
        }

        // thiefTime is not reset here, so once it falls below zero the search below repeats on
        // every frame.
        thiefTime -= Time.deltaTime;
        if (thiefTime < 0)
        {
            // Starting from int.MaxValue lets the first usable entry always become the nearest.
            float disMin = int.MaxValue;
            PeopleController nearest = null;
            var peopleList = PlanMgr.Instance.peoplesController;
            for (int i = 0; i < peopleList.Count; i++)
            {
                if(peopleList[i]==null)
                {
                    continue;
                }
                // Entries with needRay set are never chosen as the nearest.
                if(peopleList[i].needRay)
                {
                    continue;
                }
                float dis = Vector3.Distance(transform.position, peopleList[i].transform.position);
                if (dis<disMin)
                {
                    disMin = dis;
                    nearest = peopleList[i];
                }
            }
            if(nearest==null)
            {
                return;
            }
           
            // Example: if the closest eligible entry is 12 units away, the frame ends here.
            if(disMin>10)
            {
                return;
            }

        }
    }
}
