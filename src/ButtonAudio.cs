/*
 * Keeps the most recently awakened instance in a static field; ButtonAudioPlay plays its required
 * AudioSource.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ButtonAudio : MonoBehaviour
{
    public static ButtonAudio instance;

    void Awake()
    {
        instance = this;
    }

    public void ButtonAudioPlay()
    {
        GetComponent<AudioSource>().Play();
    }
}
