/*
 * A screen-space marker that follows a ground item. Init records the ground, switches that
 * ground's other[1] and other[3] objects and hides itself. While active, Update moves it above the
 * ground every frame. Unable hides it and other[3], showing other[1] only when the ground's state
 * is 1. OnAnimator and OffAnimator toggle the Animator on other[1].
 */
using UFramework;
using UnityEngine;

public class UIBuildingLock : MonoBehaviour
{
    GroundItem item;
    public void Init(GroundItem _item)
    {
        item = _item;
        item.other[1].GetComponent<Animator>().enabled=false;
        item.other[3].gameObject.SetActive(true);
        item.other[1].gameObject.SetActive(false);
        // Unity does not run Update on an inactive object, so the marker stays put until something
        // activates it.
        gameObject.SetActive(false);
    }
    void Update()
    {
        // Guards Update until Init has supplied a ground.
        if(item==null)
        {
            return;
        }
        UpdatePos();
    }

    public void Unable()
    {
        gameObject.SetActive(false);
        item.other[3].gameObject.SetActive(false);
        if (item.groundState == 1)
        {
            item.other[1].gameObject.SetActive(true);
        }
        else
        {
            item.other[1].gameObject.SetActive(false);
        }
        
    }


    public void OnAnimator()
    {
        item.other[1].GetComponent<Animator>().enabled= true ;
    }

    public void OffAnimator()
    {
        item.other[1].GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// Raises the anchor 15 world units above the ground's position.
    /// </summary>
    Vector3 offsetUp=new Vector3(0,15f,0);
    void UpdatePos()
    {
        Vector3 screenPos = item.transform.position + offsetUp;

        screenPos = Camera.main.WorldToScreenPoint(screenPos);
        Vector2 result;
        // Converts the screen point into the UI canvas's local space using the canvas's camera, so
        // the value written to localPosition assumes canvas-local coordinates.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(PlanMgr.Instance.uiCanvas.transform as RectTransform, screenPos, PlanMgr.Instance.uiCanvas.worldCamera, out result);
       
        screenPos = new Vector3(result.x, result.y);
        transform.localPosition = screenPos;
    }
}
