using UnityEngine;

/// <summary>
/// 文件路径类 
/// </summary>
public class FilePathDefine : MonoBehaviour
{
    /// <summary>
    /// 获取 streaming 目录
    /// </summary>
    /// <returns></returns>
    public static string GetStreamingPath()
    {
        
        return Application.streamingAssetsPath;
    }
    /// <summary>
    /// 获取 persistent 目录
    /// </summary>
    /// <returns></returns>
    public static string GetPersistentPath()
    {
        return Application.persistentDataPath;
    }
    /// <summary>
    /// 获取 streaming 目录
    /// </summary>
    /// <returns></returns>
    public static string GetStreamingUrl()
    {
        
#if UNITY_ANDROID && !UNITY_EDITOR
        return Application.streamingAssetsPath;
#else
        return "file://" + Application.streamingAssetsPath;
#endif
    }
    /// <summary>
    /// 获取 persistent 目录
    /// </summary>
    /// <returns></returns>
    public static string GetPersistentUrl()
    {
        return "file://"+Application.persistentDataPath;
    }
}
