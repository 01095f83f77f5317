using System;
using UnityEngine;

/// <summary>Plays the clips Resources "Sound/id".</summary>
public class SoundMgr : MonoBehaviour
{
    public static SoundMgr Instance;

    void Awake() { Instance = this; }

    public void Pool(int id) { } // issue 7
    public void PlaySound(int id, Action end = null, bool loop = false, Transform parent = null) { } // issue 7
    public void StopSound(int id) { } // issue 7
}
