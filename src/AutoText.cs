/*
 * Rewrites a Text component's string once at Start: it measures each glyph's advance at the
 * component's font size and style against the rect width, and inserts spaces where an overflow
 * lands on a full-width comma, semicolon, exclamation mark or full stop. GetTextLength sums the
 * same advances over a whole string.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 自动换行
/// </summary>
[RequireComponent(typeof(Text))]
public class AutoText : MonoBehaviour {
    private void Start()
    {
        Text text = this.GetComponent<Text>();
        
        // sizeDelta.x equals the rect width only when the anchors don't stretch horizontally.
        float maxWidth = text.rectTransform.sizeDelta.x;
        // Characters must be requested into the font texture before GetCharacterInfo can report
        // their advances.
        text.font.RequestCharactersInTexture(text.text, text.fontSize, text.fontStyle);
       
        CharacterInfo info = new CharacterInfo();

        List<char> chars = new List<char>(text.text.ToCharArray());
        
        int width = 0;
        for (int i = 0; i < chars.Count; i++)
        {
            text.font.GetCharacterInfo(chars[i], out info, text.fontSize);
            width += info.advance;
            // Once the running width passes the limit, the overflowing glyph starts the next line,
            // so the width restarts from its advance.
            if (width > maxWidth)
            {
                width = info.advance;
                if (isFullWidthMark(chars[i]) && i >= 2)
                {
                    // The space goes two positions before the mark, and the list grows by one, so
                    // the next loop index lands on the mark itself again.
                    chars.Insert(i - 2, ' ');
                }
            }
        }
        text.text = new string(chars.ToArray());
    }
    
    
    
    void Check()
    {
        
    }

    bool isFullWidthMark(char c)
    {
        if (c.Equals('，'))
        {
            return true;
        }

        if (c.Equals('；'))
        {
            return true;
        }

        if (c.Equals('！'))
        {
            return true;
        }

        if (c.Equals('。'))
        {
            return true;
        }

        return false;
    }

    int GetTextLength(Text _text)
    {
        int width = 0;

        _text.font.RequestCharactersInTexture(_text.text, _text.fontSize,
            _text.fontStyle);
        
        CharacterInfo info = new CharacterInfo();
        
        char[] chars = _text.text.ToCharArray();

        for (int i = 0; i < chars.Length; i++)
        {
            _text.font.GetCharacterInfo(chars[i], out info, _text.fontSize);
            width += info.advance;
        }

        return width;
    }
 
}
