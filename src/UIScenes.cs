/// <summary>
/// Scene choice; its buttons call PlanMgr.ResetScene(n).
/// </summary>
public class UIScenes : UIBase
{
    /// <summary>
    /// The street of the scene chosen last (GameData.scene) sets the mission's building caps.
    /// </summary>
    public void LoadScene()
    {
        PlanMgr.Instance.gameMission = GameData.Instance.scene;
    }
}
