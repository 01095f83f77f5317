using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A person's money bar: fill = consumerSurplus / consumerPower.
/// </summary>
public class HPController : MonoBehaviour
{
    public Image hp;
    public PeopleController people;

    private Vector3 offset = new Vector3(0, 40, 0);

    void Update()
    {
        hp.fillAmount = (float)people.consumerSurplus / people.consumerPower;
        // Kept over the person: world to screen to canvas-local space, as the lock overlay does.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(people.transform.position);
        Vector2 result;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(PlanMgr.Instance.uiCanvas.transform as RectTransform, screenPos, PlanMgr.Instance.uiCanvas.worldCamera, out result);
        transform.localPosition = new Vector3(result.x, result.y) + offset;
    }
}
