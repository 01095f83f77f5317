/*
 * Base for screens: Open is a virtual hook with an empty default that subclasses override to
 * refill their contents.
 */
using UFramework;
using UnityEngine;

public class UIBase : MonoBehaviour
{
    public virtual void Open()
    {
        
    }
}
