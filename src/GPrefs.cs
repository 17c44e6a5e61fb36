/*
 * Holds string preferences in a dictionary and mirrors them to one text file as a serialized list
 * of key and value entries. Load and Save each create an IO, read or write through Helper's string
 * conversion, and close it. Ints and floats are stored as invariant-culture strings and parsed
 * back the same way.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Game prefs kept in one file in persistentDataPath. Every change writes the whole file.
/// </summary>
public static class GPrefs
{
    /// <summary>
    /// The dictionary is converted to and from a list of these pairs for Helper's string
    /// conversion.
    /// </summary>
    [System.Serializable]
    public class Entry
    {
        public string key;
        public string value;
    }

    private static Dictionary<string, string> values;

    public static string FilePath
    {
        get { return Application.persistentDataPath + "/GPrefs.txt"; }
    }

    public static void Load(System.Action callback = null)
    {
        values = new Dictionary<string, string>();
        IO io = IO.Create();
        // Without a file, Load leaves an empty dictionary, so every getter returns its default.
        if (io.Exists(FilePath))
        {
            foreach (Entry entry in Helper.StrToObject<List<Entry>>(io.Read(FilePath)))
            {
                // Indexing rather than Add means a key repeated in the file keeps its last value
                // instead of throwing.
                values[entry.key] = entry.value;
            }
        }
        io.Close();
        if (callback != null)
            callback();
    }

    private static void Save()
    {
        List<Entry> entries = new List<Entry>();
        foreach (KeyValuePair<string, string> pair in values)
        {
            entries.Add(new Entry { key = pair.Key, value = pair.Value });
        }
        IO io = IO.Create();
        io.Write(Helper.ObjectToStr(entries), FilePath);
        io.Close();
    }

    private static Dictionary<string, string> Values
    {
        get
        {
            // Used before Load, the file is loaded on first access.
            if (values == null)
                Load();
            return values;
        }
    }

    public static bool HasKey(string key)
    {
        return Values.ContainsKey(key);
    }

    public static void DeleteKey(string key)
    {
        // The file is rewritten only when the key existed.
        if (Values.Remove(key))
            Save();
    }

    public static string GetString(string key, string defaultValue = "")
    {
        string value;
        return Values.TryGetValue(key, out value) ? value : defaultValue;
    }

    public static void SetString(string key, string value)
    {
        Values[key] = value;
        Save();
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        // Invariant culture makes a stored 1.5 read back the same on any device locale; a value
        // that is not a whole number, such as one written by SetFloat, makes int.Parse throw.
        return HasKey(key) ? int.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static float GetFloat(string key, float defaultValue = 0f)
    {
        return HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue;
    }

    public static void SetFloat(string key, float value)
    {
        SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }
}
