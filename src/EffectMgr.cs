using UnityEngine;

/// <summary>Pooled effects, played by effect id.</summary>
public class EffectMgr : MonoBehaviour
{
    public static EffectMgr Instance;

    void Awake() { Instance = this; }

    public void Pool(GameObject effect) { } // issue 7
    public void Play(int effectId, Vector3 pos, Transform parent, float scale) { } // issue 7
}
