/*
 * Shows the linked object while this page is enabled, and on disable hides it together with the
 * tutorial skip button.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialControllerPage : MonoBehaviour
{
    public GameObject enableDisableGameobj;

    private void OnEnable()
    {
        enableDisableGameobj.SetActive(true);
    }

    private void OnDisable()
    {
        ControlAssistant.main.skipBttn.SetActive(false);
        enableDisableGameobj.SetActive(false);
    }
}
