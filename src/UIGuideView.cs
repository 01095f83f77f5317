using System;
using UnityEngine;

/// <summary>
/// Guide hand over a target; its button closes the guide and runs the step's action. While it
/// shows, guideNotClick blocks the screen and the camera (so no other guide opens over it); its
/// button gives the camera back the flag it had before the guide.
/// </summary>
public class UIGuideView : MonoBehaviour
{
    public int guideCur = -1;
    public GameObject guideNotClick;
    public Transform hand;
    Transform target;
    bool isUI;
    Vector2 offset;
    Action action;
    bool canMoveCameraBefore;

    void Update()
    {
        UpdateHand();
    }

    /// <summary>
    /// UI targets are in screen points already; world targets go through Camera.main. A guide
    /// without a target (the tutorial's first step) shows the hand in the view's middle.
    /// </summary>
    public void OpenGuide(int id, Transform target, bool isUI, Vector2 offset, Action action)
    {
        guideCur = id;
        this.target = target;
        this.isUI = isUI;
        this.offset = offset;
        this.action = action;
        canMoveCameraBefore = UIRoot.Instance.canMoveCamera;
        UIRoot.Instance.canMoveCamera = false;
        gameObject.SetActive(true);
        guideNotClick.SetActive(true);
        hand.localPosition = (Vector3)offset;
        UpdateHand();
    }

    /// <summary>
    /// Hides first, so the action may open the next guide.
    /// </summary>
    public void Click()
    {
        gameObject.SetActive(false);
        guideNotClick.SetActive(false);
        guideCur = -1;
        UIRoot.Instance.canMoveCamera = canMoveCameraBefore;
        Action step = action;
        action = null;
        if (step != null)
        {
            step();
        }
    }

    // Keeps the hand on a moving target (a walking thief, a panned camera).
    void UpdateHand()
    {
        if (target == null)
        {
            return;
        }
        Vector3 pos = isUI ? target.position : Camera.main.WorldToScreenPoint(target.position);
        pos.z = 0;
        hand.position = pos + (Vector3)offset;
    }
}
