using UnityEngine;

/// <summary>
/// Marks the garbage collider that a tap collects.
/// </summary>
public class GarbageController : MonoBehaviour
{
}
