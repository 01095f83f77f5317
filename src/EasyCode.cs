using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Small helpers: '_'-separated number strings, short money text, analytics json, offline time.
/// </summary>
public static class EasyCode
{
    static readonly string[] units = { "K", "M", "B", "T" };
    const string offlineKey = "offlineTime";
    const string offlineIncomeKey = "offlineIncome";
    const string timeFormat = "yyyy-MM-dd HH:mm:ss";

    /// <summary>
    /// "1_2_3" -> {1, 2, 3}; an empty string gives an empty array.
    /// </summary>
    public static int[] GetInts(this string s, char split)
    {
        return Array.ConvertAll(Pieces(s, split), p => int.Parse(p, CultureInfo.InvariantCulture));
    }

    public static long[] GetLong(this string s, char split)
    {
        return Array.ConvertAll(Pieces(s, split), p => long.Parse(p, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Reads the tables' "0.5" and what float.ToString() wrote in the current culture ("0,5").
    /// </summary>
    public static float[] GetFloat(this string s, char split)
    {
        string point = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        return Array.ConvertAll(Pieces(s, split), p => float.Parse(p.Replace(point, "."), CultureInfo.InvariantCulture));
    }

    static string[] Pieces(string s, char split)
    {
        if (string.IsNullOrEmpty(s))
        {
            return new string[0];
        }
        return s.Split(split);
    }

    /// <summary>
    /// Below 10000 the number as it is, else divided by 1000 per step with K, M, B, T and at most
    /// two decimals, cut not rounded: 12345 -> "12.34K", 2000000 -> "2M".
    /// </summary>
    public static string GetLongString(this long n)
    {
        if (n < 10000)
        {
            return n.ToString();
        }
        long div = 1000;
        int unit = 0;
        while (n / div >= 1000 && unit < units.Length - 1)
        {
            div *= 1000;
            unit++;
        }
        long whole = n / div;
        long cents = n % div * 100 / div;
        string text = whole.ToString();
        if (cents > 0)
        {
            text += "." + cents.ToString("00").TrimEnd('0');
        }
        return text + units[unit];
    }

    public static string GetLongString(this int n)
    {
        return ((long)n).GetLongString();
    }

    /// <summary>
    /// ("from", "main") -> {"from":"main"}
    /// </summary>
    public static string StringToJsonShoppingStreet(string key, string value)
    {
        return "{\"" + key + "\":\"" + value + "\"}";
    }

    /// <summary>
    /// Keeps now as the time the player left, and the street's income per second then.
    /// </summary>
    public static void OfflineTime()
    {
        PlayerPrefs.SetString(offlineKey, DateTime.Now.ToString(timeFormat, CultureInfo.InvariantCulture));
        PlayerPrefs.SetInt(offlineIncomeKey, UIRoot.Instance.uiMain.getSecondNum);
    }

    /// <summary>
    /// The income per second kept by OfflineTime.
    /// </summary>
    public static int OfflineIncome()
    {
        return PlayerPrefs.GetInt(offlineIncomeKey, 0);
    }

    /// <summary>
    /// The time kept by OfflineTime as "yyyy-MM-dd HH:mm:ss" (local time, DateTime.Parse reads
    /// it), "" when none was kept.
    /// </summary>
    public static string OnlineTimeString()
    {
        return PlayerPrefs.GetString(offlineKey, string.Empty);
    }
}
