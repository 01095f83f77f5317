/*
 * Static Log and LogError methods whose bodies discard the message.
 */
using UnityEngine;
/// <summary>
/// Debug
/// </summary>
public class DebugS
{
    public static void Log(object message)
    {
    }

    public static void LogError(object message)
    {
    }
}
