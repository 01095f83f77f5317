/*
 * Holds UI references for a task tip: description, progress bar and text, and a completion marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskTip : MonoBehaviour
{
    public Text des;
    public Text progressText;
    public Image progress;
    public GameObject complete;
}
