using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pooled effects, played by effect id.
/// </summary>
public class EffectMgr : MonoBehaviour
{
    public static EffectMgr Instance;

    private Dictionary<int, GameObject> prefabs = new Dictionary<int, GameObject>();
    private List<EffectController> effects = new List<EffectController>();

    void Awake()
    {
        Instance = this;
    }

    public void Pool(GameObject effect)
    {
        prefabs[effect.GetComponent<EffectController>().effectId] = effect;
    }

    /// <summary>
    /// Shows a hidden instance of the effect again, or makes a new one.
    /// </summary>
    public void Play(int effectId, Vector3 pos, Transform parent, float scale)
    {
        EffectController eff = effects.Find(e => e.effectId == effectId && e.gameObject.activeSelf == false);
        if (eff == null)
        {
            eff = Instantiate(prefabs[effectId]).GetComponent<EffectController>();
            effects.Add(eff);
        }
        eff.transform.SetParent(parent == null ? PlanMgr.Instance.effectNode : parent);
        eff.transform.position = pos;
        eff.transform.localScale = Vector3.one * scale;
        eff.gameObject.SetActive(true);
    }
}
