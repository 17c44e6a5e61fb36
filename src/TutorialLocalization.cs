/*
 * Fills six tutorial Text elements, three pages each under the level1 and level2 keys, from the
 * localization resource whenever the object is enabled.
 */
using UnityEngine;
using Kakera;
using UnityEngine.UI;

public class TutorialLocalization : MonoBehaviour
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
        // The array order must match the keys at indices 0 to 5, so at least six elements are
        // needed.
        int i = 0;
        allTextElements[i].text = localization.GetString("level1_page1");
        i++;
        allTextElements[i].text = localization.GetString("level1_page2");
        i++;
        allTextElements[i].text = localization.GetString("level1_page3");
        i++;
        allTextElements[i].text = localization.GetString("level2_page1");
        i++;
        allTextElements[i].text = localization.GetString("level2_page2");
        i++;
        allTextElements[i].text = localization.GetString("level2_page3");
    }
}
