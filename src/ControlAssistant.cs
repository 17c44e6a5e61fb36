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
        // The tutorial stays open; TutorialPage then accepts its slot's move in any direction.
        isSkipTutorial = true;
        skipBttn.SetActive(false);
    }
}
