using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the achievement list.
/// </summary>
public class AchieveItem : MonoBehaviour
{
    public int achieveId;
    public Image icon;
    public Text tittle;
    public Text tittleDes;
    public Image progress;
    public Text progressText;
    public Text diamond;
    public GameObject get;
    public GameObject finish;
}
