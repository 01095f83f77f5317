using UnityEngine;

/// <summary>Offer of the super show.</summary>
public class UISuper : UIBase
{
    public GameObject doubleObj;

    public void Watch() { } // issue 8
    public void GuideClose() { } // issue 8
}
