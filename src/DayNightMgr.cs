using UnityEngine;

/// <summary>The business day, night at its end, and the daily gold task: getCount[0] earned today, [1] target.</summary>
public class DayNightMgr : MonoBehaviour
{
    public static long[] getCount = new long[2];
    public float dayTime = 300;

    void Update() { } // issue 8

    public static void DayLoad() { } // issue 8
    public static void DaySave() { } // issue 8
    public static void ResetTask(int n) { } // issue 8
    public static string GetTaskDescripts() { return ""; } // issue 8
    public static long GetNumber() { return 0; } // issue 8
    public static float GetProgress() { return 0; } // issue 8
    public static string GetProgressText() { return ""; } // issue 8
    public static bool GetComplete() { return false; } // issue 8
    public static void DayGot() { } // issue 8
    public static void GetEnd(int watch) { } // issue 8
}
