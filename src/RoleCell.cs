/*
 * Holds inspector-assigned UI references for one role row: progress, three descriptions, gold and
 * a level-up button.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoleCell : MonoBehaviour
{
    public Text outText;
    public Text progressText;
    public Image progress;
    public Text des0;
    public Text des1;
    public Text des2;
    public Text gold;
    public Button levelUp;
}
