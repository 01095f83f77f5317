using UnityEngine.UI;

/// <summary>The lucky wheel: a turn costs need smiles and gives gold or an earning buff.</summary>
public class UITableView : UIBase
{
    public Text smileNeed;
    public int need = 10;

    public void Turn() { } // issue 8
    public void GuideTurn() { } // issue 8
}
