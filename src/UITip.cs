using UnityEngine.UI;

/// <summary>A short text tip that hides itself after 2 s.</summary>
public class UITip : UIBasePop
{
    public Text text;

    public void Tip(string text) { } // issue 5
}
