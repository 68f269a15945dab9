// Small working replacement for PlayerPrefsX: colors and int arrays kept in PlayerPrefs as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetColor(string key, Color color) =>
        PlayerPrefs.SetString(key, string.Join(";", new[] { color.r, color.g, color.b, color.a }.Select(f => f.ToString("R", CultureInfo.InvariantCulture))));

    // A missing key reads as a color of all zeros.
    public static Color GetColor(string key)
    {
        float[] c = ParseArray(key, s => float.Parse(s, CultureInfo.InvariantCulture));
        return c.Length == 4 ? new Color(c[0], c[1], c[2], c[3]) : new Color();
    }

    public static void SetIntArray(string key, int[] array) => PlayerPrefs.SetString(key, string.Join(";", array));

    // A missing key reads as an empty array.
    public static int[] GetIntArray(string key) => ParseArray(key, int.Parse);

    static T[] ParseArray<T>(string key, Func<string, T> parse)
    {
        string stored = PlayerPrefs.GetString(key);
        return stored == "" ? new T[0] : stored.Split(';').Select(parse).ToArray();
    }
}
