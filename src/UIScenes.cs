/// <summary>Scene choice; its buttons call PlanMgr.ResetScene(n).</summary>
public class UIScenes : UIBase
{
    public void LoadScene() { } // issue 6
}
