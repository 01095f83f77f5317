using UnityEngine;

/// <summary>Raises the touch events from mouse button 0.</summary>
public class GameMgr : MonoBehaviour
{
    public delegate void TouchHandle();
    public static event TouchHandle TouchStart;
    public static event TouchHandle Touching;
    public static event TouchHandle TouchEnd;

    // A reloaded scene starts without the old scene's handlers.
    void Awake()
    {
        TouchStart = null;
        Touching = null;
        TouchEnd = null;
    }

    void Update() { } // issue 6
}
