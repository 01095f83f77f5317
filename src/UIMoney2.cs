using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A diamond gain tip that hides itself after 2 s, then runs end.
/// </summary>
public class UIMoney2 : UIBasePop
{
    public Text text;
    float time;
    Action endAction;

    void Update()
    {
        time -= Time.deltaTime;
        if (time > 0)
        {
            return;
        }
        gameObject.SetActive(false);
        Action end = endAction;
        endAction = null;
        if (end != null)
        {
            end();
        }
    }

    public void Tip(string num, Action end)
    {
        text.text = "+" + num;
        endAction = end;
        time = 2;
        gameObject.SetActive(true);
        Open();
    }
}
