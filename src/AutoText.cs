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
        
        // The width limit is the rect's sizeDelta.x, compared against glyph advances at the text's
        // font size.
        float maxWeight = text.rectTransform.sizeDelta.x;
        // Glyphs must be requested into the font texture before GetCharacterInfo, or their info
        // comes back empty with zero advance.
        text.font.RequestCharactersInTexture(text.text, text.fontSize, text.fontStyle);
       
        CharacterInfo a = new CharacterInfo();

        List<char> temp = new List<char>(text.text.ToCharArray());
        List<int> lineEndPos = new List<int>();
        
        int weight = 0;
        for (int i = 0; i < temp.Count; i++)
        {
            text.font.GetCharacterInfo(temp[i], out a, text.fontSize);
            weight += a.advance;
            // Once the running width passes the limit, the overflowing glyph starts the next line,
            // so the width restarts from its advance.
            if (weight > maxWeight)
            {
                weight = a.advance;
                if (isCharBase(temp[i]) && i >= 2)
                {
                    temp.Insert(i - 2, ' ');
                }
            }
        }
        text.text = new string(temp.ToArray());
    }
    
    
    
    void Check()
    {
        
    }

    /// <summary>
    /// Only the four full-width marks count; half-width commas or stops return false.
    /// </summary>
    bool isCharBase(char c)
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

    /// <summary>
    /// Sums the advances of every character, ignoring line breaks; empty text gives 0.
    /// </summary>
    int GetTextLength(Text _text)
    {
        int weight = 0;

        _text.font.RequestCharactersInTexture(_text.text, _text.fontSize,
            _text.fontStyle);
        
        CharacterInfo a = new CharacterInfo();
        
        char[] chars = _text.text.ToCharArray();

        for (int i = 0; i < chars.Length; i++)
        {
            _text.font.GetCharacterInfo(chars[i], out a, _text.fontSize);
            weight += a.advance;
        }

        return weight;
    }
 
}
