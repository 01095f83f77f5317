using UnityEngine.UI;

/// <summary>Offer to buy a plot.</summary>
public class UILandLock : UIBase
{
    public Text textBuy;

    public void Init(int groundIndex) { } // issue 6
    public void Buy() { } // issue 6
}
