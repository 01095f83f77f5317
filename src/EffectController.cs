using UnityEngine;

/// <summary>An effect that hides itself after its life.</summary>
public class EffectController : MonoBehaviour
{
    public int effectId;
    public float life = 1f;

    void Update() { } // issue 7
}
