/// <summary>Sells the building of a plot for half its price.</summary>
public class UISell : UIBase
{
    public void Init(GroundItem item) { } // issue 6
    public void Sell() { } // issue 6
}
