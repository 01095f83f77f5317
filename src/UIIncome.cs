using UnityEngine.UI;

/// <summary>Offline income: seconds away x income per second.</summary>
public class UIIncome : UIBase
{
    public Text income;

    public override void Open() { } // issue 8
    public int GetOfflineSecond() { return 0; } // issue 8
    public void Get() { } // issue 8
}
