/*
 * Holds UI references and plain data for one role entry. The data is an id, role type, power and
 * coin value, and the UI includes a buy button and an unlock group. It has no behaviour, so other
 * scripts fill and read these fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoleItem : MonoBehaviour
{
    public Image imageRole;
    public Image haveNot;
    public Image littleDouble;
    public Text capacityDes;
    public Text textBuilding;
    public Text textRoleType;
    public Text textRolePower;
    public Text textUnlock;
    public Text textParameter;
    public Button buttonBuy;
    public GameObject gameobjectUnlock;
    public int id;
    public int roleType;
    public int power;
    public int coin;
}
