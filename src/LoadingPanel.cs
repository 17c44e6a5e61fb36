/*
 * Shows a loading overlay with an optional localized message and spins its image until hidden. The
 * spin runs in a coroutine started by name, so HideLoading can stop it by the same name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingPanel : MonoBehaviour
{
    public Text messageText;

    public Image loadingImage;

    public GameObject loadingObject;

    public static LoadingPanel Instance;

    void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {

    }

    public void ShowLoading()
    {
        loadingObject.SetActive(true);
        StartCoroutine("LoadingScreen");
    }

    public void ShowLoading(string message)
    {
        Localization loc = GetComponent<Localization>();
        loc.LoadString();
        messageText.text = loc.GetString(message);
        loadingObject.SetActive(true);
        StartCoroutine("LoadingScreen");
    }

    public void HideLoading()
    {
        loadingObject.gameObject.SetActive(false);
        StopCoroutine("LoadingScreen");
    }

    IEnumerator LoadingScreen()
    {
        while (true)
        {
            yield return null;
            // Rotates by -200 degrees per second around z, scaled by frame time; at 60 fps that is
            // about 3.3 degrees per frame.
            loadingImage.GetComponent<RectTransform>().transform.Rotate(new Vector3(0, 0, -200f) * Time.deltaTime);
        }
    }
}
