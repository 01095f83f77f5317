using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One house entry of the build screen.
/// </summary>
public class BuildItem : MonoBehaviour
{
    public int buildingId;
    public Button buttonClick;
    public Image imageBuilding;
    public Image imageLock;
    public Image imageLockBG;
    public Image imagefull;
    public Image imagefullBG;
    public Image news;
    public Text textBuildingName;
    public Text textProgress;
    public Text score;
}
