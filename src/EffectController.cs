using UnityEngine;

/// <summary>
/// An effect that hides itself after its life.
/// </summary>
public class EffectController : MonoBehaviour
{
    public int effectId;
    public float life = 1f;

    private float count;

    void Update()
    {
        count += Time.deltaTime;
        if (count > life)
        {
            count = 0;
            gameObject.SetActive(false);
        }
    }
}
