using UnityEngine;

/// <summary>
/// Shared materials; mat[0] greys out what cannot be bought.
/// </summary>
public class MatMgr : MonoBehaviour
{
    public static MatMgr Instance;
    public Material[] mat = new Material[1];

    void Awake()
    {
        Instance = this;
    }
}
