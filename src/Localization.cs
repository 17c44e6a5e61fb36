/*
 * Loads a JSON string table for each object from Resources and returns values by key, loading it
 * on the first lookup if LoadString has not run.
 */
using UnityEngine;
using SimpleJSON;
using Kakera;
using UnityEngine.UI;

public class Localization : MonoBehaviour
{
    public static string languageCode = "en";

    bool isLoaded;
    JSONNode languageString;
    public void LoadString()
    {
        // The path is Localization/languageCode/object name; a missing asset makes the cast null
        // and the .text access throws.
        languageString = JSONNode.Parse((Resources.Load("Localization/" + languageCode + "/" + gameObject.name) as TextAsset).text);
        isLoaded = true;
    }
    public string GetString(string key)
    {
        if (!isLoaded)
        {
            LoadString();
        }
        return languageString[key].Value;
    }
}
