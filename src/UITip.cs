using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short text tip that hides itself after 2 s.
/// </summary>
public class UITip : UIBasePop
{
    public Text text;
    float time;

    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0)
        {
            gameObject.SetActive(false);
        }
    }

    public void Tip(string text)
    {
        this.text.text = text;
        time = 2;
        gameObject.SetActive(true);
        Open();
    }
}
