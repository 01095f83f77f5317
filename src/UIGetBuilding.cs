/*
 * Shows a newly gained building's icon and name. Init starts a 2-second delay that Update counts
 * down, and Close does nothing until it runs out. After that, Close hides the screen and runs the
 * stored callback. On the first ever close it also starts guide step 7 on the first ground in
 * state 1, whose callback opens the land-lock screen for that ground. Finally it requests an
 * interstitial.
 */
using System;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

public class UIGetBuilding : UIBase
{
    public Image building;
    public Text buildingName;
    public Action endAction;
    /// <summary>
    /// Seconds before Close takes effect; Init resets it to 2 for each new building.
    /// </summary>
    float delay = 2;
    private void Update()
    {
        delay -= Time.deltaTime;
    }
    public void Init(int buildingId,Action action=null)
    {
        var icon = Resources.Load<Sprite>("UI/Hourse/" + buildingId);
        building.sprite = icon;
        buildingName.text= LanguageMgr.Instance.GetById(ProtobufMsg.Instance.house.Items[buildingId].Name);
        endAction = action;
        delay = 2;
    }
    public void Close()
    {
        // Taps within the first 2 seconds are ignored.
        if (delay>0)
        {
            return;
        }
        UIRoot.Instance.Close(this,false);
        if (endAction != null)
        {
            endAction();
        }
        // The nextGround PlayerPrefs key persists across sessions, so this guide runs at most once
        // per install.
        int next = PlayerPrefs.GetInt("nextGround", 0);
        if (next == 0)
        {
            // The flag is set before searching, so if no ground is in state 1 the guide is skipped
            // for good.
            PlayerPrefs.SetInt("nextGround",1);
            Transform trans = null;
            for (int i = 0; i < PlanMgr.Instance.grounds.Count; i++)
            {
                if (PlanMgr.Instance.grounds[i].groundState == 1)
                {
                    trans = PlanMgr.Instance.grounds[i].transform;
                    // The callback captures i, but the break right after keeps i at this ground's
                    // index when it runs.
                    UIRoot.Instance.uiGuideView.OpenGuide(7, trans, false, Vector2.zero, () =>
                    {
                        UIRoot.Instance.uiLandLock.Init(i);
                    });
                    break;
                }


            }

        }
        UnityCall.Instance.InterstitialVedio(null, null, null);
    }
}
