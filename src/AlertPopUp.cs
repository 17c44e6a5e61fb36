/*
 * Shows a modal alert over a background, with its message looked up by key through the
 * Localization component on the same object. Other scripts reach it through the static Instance
 * set in Awake, which also starts both panels hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertPopUp : MonoBehaviour
{
    public Text[] allTextElements;

    public GameObject background;

    public GameObject alertPopup;

    public Text errorText;

    public GameObject closeButton;

    public static AlertPopUp Instance;

    void Awake()
    {
        background.SetActive(false);
        alertPopup.SetActive(false);
        Instance = this;
    }

    private void OnEnable()
    {
        SetText();
    }

    public void SetText()
    {
        Localization loc = GetComponent<Localization>();
        loc.LoadString();
        int index = 0;
        // The first text element must be the OK button label.
        allTextElements[index].text = loc.GetString("ok");
    }

    public void ShowAlertPopUp(string alert)
    {
        // Shown again on every alert because HideCloseButton may have hidden it for an earlier
        // one.
        closeButton.SetActive(true);
        Localization loc = GetComponent<Localization>();
        loc.LoadString();
        errorText.text = loc.GetString(alert);
        alertPopup.SetActive(true);
        background.SetActive(true);
    }

    public void CloseButton()
    {
        alertPopup.gameObject.SetActive(false);
        background.SetActive(false);
    }

    public void HideCloseButton()
    {
        closeButton.SetActive(false);
    }
}
