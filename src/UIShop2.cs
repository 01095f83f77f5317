using UnityEngine;

/// <summary>Upgrades of a built plot (capacity, shop power, wait time, building level) and its sale.</summary>
public class UIShop2 : UIBase
{
    public Transform guide0;

    public void Init(int groundIndex) { } // issue 6
    public void LevelUp(int type) { } // issue 6
    public void OpenSell() { } // issue 6
}
