using UnityEngine;

public class Database : MonoBehaviour
{
    public enum Key
    {
        LANGUAGE_DECISION,
        COIN,
        AD_SHOW
    }
    public static Database Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// key : enum key -> type string return
    /// </summary>
    public string GetString(Key key)
    {
        // Values are stored under the enum member's name, for example Key.COIN under "COIN".
        // Renaming a member loses its saved value. A missing key returns an empty string.
        return GPrefs.GetString(key.ToString(), string.Empty);
    }

    /// <summary>
    /// enum key : key
    /// </summary>
    public void PutString(Key key, string value)
    {
        GPrefs.SetString(key.ToString(), value);
    }

    /// <summary>
    /// Indicates whether database has a value associated with the key.
    /// </summary>
    /// <param name="key">Key.</param>
    public bool HasKey(Key key)
    {
        return GPrefs.HasKey(key.ToString());
    }
}
