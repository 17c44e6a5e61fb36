using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Preloader : MonoBehaviour
{
	public GameObject progressText;
	public GameObject loadingBackground;
	public GameObject logoBackground;

	private int loadProgress;
	private AsyncOperation operation;
	private string loading;

	public GameObject termsCondition;
	public GameObject checkBox1;
	public GameObject checkBox2;
	public Button terms_Condition_Bttn;
	private bool topToggle;
	private bool downToggle;

	void OnEnable() 
	{
		GPrefs.Load();
#if UNITY_ANDROID
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			Localization.languageCode = "ko";
			if (!PlayerPrefs.HasKey("TermsCondition") || PlayerPrefs.GetInt("TermsCondition") == 0)
			{
				EnableDisableTermsCondition(true);
				PlayerPrefs.SetInt("TermsCondition", 0);
				SetBttn();
			}
			else
			{
				EnableDisableTermsCondition(false);
				StartCoroutine(loadAsync("Gameplay"));
			}
		}
		else
		{
			Localization.languageCode = "en";
			EnableDisableTermsCondition(false);
			StartCoroutine(loadAsync("Gameplay"));
		}
#else
		EnableDisableTermsCondition(false);
		StartCoroutine(loadAsync("Gameplay"));
#endif

		SetText();
	}

	private void SetBttn()
	{
		checkBox1.GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
		{
			if (checkBox1.GetComponent<Toggle>().isOn && checkBox2.GetComponent<Toggle>().isOn)
			{
				terms_Condition_Bttn.interactable = true;
			}
			else
			{
				terms_Condition_Bttn.interactable = false;
			}
		});

		checkBox2.GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
		{
			if (checkBox2.GetComponent<Toggle>().isOn && checkBox1.GetComponent<Toggle>().isOn)
			{
				terms_Condition_Bttn.interactable = true;
			}
			else
			{
				terms_Condition_Bttn.interactable = false;
			}
		});
	}

	public void TermsCondition_BttnClick()
	{
		EnableDisableTermsCondition(false);
		StartCoroutine(loadAsync("Gameplay"));
		PlayerPrefs.SetInt("TermsCondition", 1);
	}

	private void EnableDisableTermsCondition(bool status)
	{
		termsCondition.SetActive(status);
		logoBackground.SetActive(!status);
	}

	public void SetText()
	{
		var localization = GetComponent<Localization>();
		localization.LoadString();
		loading = localization.GetString("loading");
	}

	IEnumerator loadAsync(string sceneToLoad)
	{
		Time.timeScale = 1;
		yield return new WaitForSeconds(0.1f);
		EnableDisableBackground(false);
		yield return new WaitForSeconds(1);
		EnableDisableBackground(true);

		int i = 0;
		operation = Application.LoadLevelAsync(sceneToLoad);
		progressText.GetComponent<Text>().text = operation.progress.ToString();

		while (!operation.isDone)
		{
			loadProgress = (int)(operation.progress * 100);
			loadProgress = i++;
			if (loadProgress <= 100)
			{
				progressText.GetComponent<Text>().text = loading + loadProgress + "%";
			}

			yield return null;
		}
	}

	private void EnableDisableBackground(bool status)
	{
		loadingBackground.SetActive(status);
		logoBackground.SetActive(!status);
	}

	public void BttnClick()
	{
		Debug.Log("Bttn Clicked.....");
	}
}
