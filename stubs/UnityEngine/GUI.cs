// A plain stand-in for Unity's immediate-mode GUI (not Unity's code): labels are kept for the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        // The labels drawn this frame, for the host's screen print.
        public static readonly List<string> labels = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add(text);
        }

        // Called by the player loop before OnGUI.
        internal static void NewFrame()
        {
            labels.Clear();
        }
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }
}
