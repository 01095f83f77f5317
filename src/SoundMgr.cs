using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the clips Resources "Sound/id", one AudioSource per id.
/// </summary>
public class SoundMgr : MonoBehaviour
{
    public static SoundMgr Instance;

    private Dictionary<int, AudioSource> sources = new Dictionary<int, AudioSource>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Makes the AudioSource of a sound ready before it is first played.
    /// </summary>
    public void Pool(int id)
    {
        if (sources.ContainsKey(id))
        {
            return;
        }
        GameObject obj = new GameObject("Sound" + id);
        obj.transform.SetParent(transform);
        AudioSource source = obj.AddComponent<AudioSource>();
        source.clip = Resources.Load<AudioClip>("Sound/" + id);
        sources.Add(id, source);
    }

    public void PlaySound(int id, Action end = null, bool loop = false, Transform parent = null)
    {
        Pool(id);
        AudioSource source = sources[id];
        source.transform.SetParent(parent == null ? transform : parent);
        source.transform.localPosition = Vector3.zero;
        source.loop = loop;
        source.Play();
    }

    public void StopSound(int id)
    {
        if (sources.ContainsKey(id))
        {
            sources[id].Stop();
        }
    }
}
