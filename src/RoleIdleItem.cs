/*
 * Holds UI references and the role id for one idle role entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoleIdleItem : MonoBehaviour
{
    public Text roleName;
    public Image roleIcon;
    public Text rolePower;
    public GameObject question;
    public int roleId;
}
