/*
 * Builds a map from ID to text out of the language table the first time Instance is used, and
 * answers every lookup from that map.
 */
using System.Collections.Generic;
using UFramework;

/// <summary>
/// Texts of the language table by ID.
/// </summary>
public class LanguageMgr
{
    private static LanguageMgr instance;
    public static LanguageMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LanguageMgr();
            }
            return instance;
        }
    }

    private Dictionary<int, string> texts = new Dictionary<int, string>();

    private LanguageMgr()
    {
        foreach (LANGUAGE item in ProtobufMsg.Instance.language.Items)
        {
            // The indexer is used rather than Add, so a repeated ID keeps the last row's Text
            // instead of throwing.
            texts[item.ID] = item.Text;
        }
    }

    /// <summary>
    /// An unknown id gives "".
    /// </summary>
    public string GetById(int id)
    {
        string text;
        return texts.TryGetValue(id, out text) ? text : string.Empty;
    }
}
