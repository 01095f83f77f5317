using System;
using UnityEngine;

/// <summary>Guide hand over a target; its button closes the guide and runs the step's action.</summary>
public class UIGuideView : MonoBehaviour
{
    public int guideCur = -1;
    public GameObject guideNotClick;

    public void OpenGuide(int id, Transform target, bool isUI, Vector2 offset, Action action) { } // issue 5

    public void Click() { } // issue 5
}
