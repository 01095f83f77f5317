/*
 * Base with the same empty virtual Open hook as UIBase, but not derived from it.
 */
using UFramework;
using UnityEngine;

public class UIBasePop: MonoBehaviour
{
    public virtual void Open()
    {

    }
}
