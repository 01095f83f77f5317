using UnityEngine;

/// <summary>
/// Raises the touch events from mouse button 0.
/// </summary>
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

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (TouchStart != null)
            {
                TouchStart();
            }
        }
        if (Input.GetMouseButton(0))
        {
            if (Touching != null)
            {
                Touching();
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (TouchEnd != null)
            {
                TouchEnd();
            }
        }
    }
}
