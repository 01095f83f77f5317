using UnityEngine;

/// <summary>Shows a rising "+N" income text.</summary>
public class IncomeMgr : MonoBehaviour
{
    public static IncomeMgr Instance;

    void Awake() { Instance = this; }

    public void GetIncome(Transform t, long num, bool isDouble, bool follow = true) { } // issue 7
    public void GetIncome(Vector3 pos, int num, bool isDouble) { } // issue 7
}
