// Plain stand-in for the game's native ad and analytics bridge: videos "play" at once when ready,
// events are kept in a list. Not the real bridge's code.
using System;
using System.Collections.Generic;

public class UnityCall
{
    static UnityCall instance;

    public static UnityCall Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UnityCall();
            }
            return instance;
        }
    }

    public bool ready = true;
    public List<(string name, string json)> events = new List<(string name, string json)>();

    public bool CheckReady()
    {
        return ready;
    }

    public void RewardVedio(Action watched, Action cancel, Action fail)
    {
        Show(watched, fail);
    }

    public void InterstitialVedio(Action shown, Action cancel, Action fail)
    {
        Show(shown, fail);
    }

    public void sendEvent(string name, string json)
    {
        events.Add((name, json));
    }

    void Show(Action done, Action fail)
    {
        Action next = ready ? done : fail;
        if (next != null)
        {
            next();
        }
    }
}
