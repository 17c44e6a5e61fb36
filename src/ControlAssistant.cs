using UnityEngine;

public class ControlAssistant : MonoBehaviour
{
    public static ControlAssistant main;

    public bool isTouchOff;
    public bool isSkipTutorial;
    public GameObject skipBttn;

    void Awake()
    {
        main = this;
    }

    public void SkipBttnClick()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        isSkipTutorial = true;
        TutorialPage.main.TutorialPages.SetActive(false);
    }
}
