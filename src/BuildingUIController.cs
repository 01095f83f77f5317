using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level badge over a building: level, seats, sale offer and level-up arrows.
/// </summary>
public class BuildingUIController : MonoBehaviour
{
    public Text level;
    public Image backLevel;
    public Button click;
    public Image sale;
    public GameObject saleObj;
    public GameObject[] peoples = new GameObject[5];
    public GameObject[] canLevelUp = new GameObject[3];
}
