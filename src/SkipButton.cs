/*
 * Sets the skip button's label from its localization resource each time the object is enabled.
 */
using UnityEngine;
using Kakera;
using UnityEngine.UI;

public class SkipButton : MonoBehaviour
{
    [Header("Localization of Field")]
    public Text[] allTextElements;

    private void OnEnable()
    {
        SetText();
    }
    public void SetText()
    {
        Localization localization = GetComponent<Localization>();
        localization.LoadString();
        int i = 0;
        // Needs at least one Text element.
        allTextElements[i].text = localization.GetString("skip");
    }
}
