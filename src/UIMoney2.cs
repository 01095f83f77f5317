using System;
using UnityEngine.UI;

/// <summary>A diamond gain tip that hides itself after 2 s, then runs end.</summary>
public class UIMoney2 : UIBasePop
{
    public Text text;

    public void Tip(string num, Action end) { } // issue 5
}
