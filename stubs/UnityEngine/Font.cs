// A plain stand-in for Unity's Font (not Unity's code): a wide glyph (code point >= 0x1100)
// advances by the font size, any other by half of it.
namespace UnityEngine
{
    public enum FontStyle
    {
        Normal
    }

    public struct CharacterInfo
    {
        public int advance;
    }

    public class Font : Object
    {
        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            info = new CharacterInfo();
            info.advance = ch >= 0x1100 ? size : size / 2;
            return true;
        }
    }
}
