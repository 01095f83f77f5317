/// <summary>Daily login reward, opened on a new calendar day.</summary>
public class UILoginReward : UIBase
{
    public long[] rewards = { 100, 200, 300, 500, 800, 1200, 2000 };

    public void Login() { } // issue 8
    public void Get() { } // issue 8
}
