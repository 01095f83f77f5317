using UnityEngine;

/// <summary>The street camera: bounds from the plots, moves to a plot, pans on drag.</summary>
public class CameraController : MonoBehaviour
{
    public void UpdateLitmit() { } // issue 6
    public void MoveToIndex(int index, bool tween) { } // issue 6
}
