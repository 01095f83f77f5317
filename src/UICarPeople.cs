/*
 * Watch tells the main screen to run its CarPeople action, then closes this screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICarPeople : UIBase
{
    public void Watch()
    {
        UIRoot.Instance.uiMain.CarPeople();
        UIRoot.Instance.Close(this);
    }
}
