using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A gold gain tip that hides itself after 2 s.
/// </summary>
public class UIMoney : UIBasePop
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

    /// <summary>
    /// Shows "+num", with " x2" when the gain was doubled.
    /// </summary>
    public void Tip(string num, bool isDouble = false)
    {
        text.text = "+" + num + (isDouble ? " x2" : "");
        time = 2;
        gameObject.SetActive(true);
        Open();
    }
}
