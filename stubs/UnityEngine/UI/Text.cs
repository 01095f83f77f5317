// A plain stand-in for Unity's UI Text (not Unity's code): it holds the text; the host prints it.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        private static Font s_DefaultFont;

        public string text = "";
        public int fontSize = 14;
        public FontStyle fontStyle = FontStyle.Normal;

        // A shared default font.
        public Font font
        {
            get
            {
                if (s_DefaultFont == null)
                {
                    s_DefaultFont = new Font();
                }
                return s_DefaultFont;
            }
        }
    }
}
