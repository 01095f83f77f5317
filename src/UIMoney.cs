using UnityEngine.UI;

/// <summary>A gold gain tip that hides itself after 2 s.</summary>
public class UIMoney : UIBasePop
{
    public Text text;

    public void Tip(string num, bool isDouble = false) { } // issue 5
}
