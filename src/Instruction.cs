/*
 * Shows one tagged instruction page at a time, starting from the first on enable and wrapping
 * after the last.
 */
using UnityEngine;

public class Instruction : MonoBehaviour
{
    private GameObject[] instructionPages;
    private int counter;
    public string tag = string.Empty;

    private void Awake()
    {
        // FindGameObjectsWithTag returns only active objects, and the list is built once here.
        instructionPages = GameObject.FindGameObjectsWithTag(tag);
    }

    private void OnEnable()
    {
        DisableAllPage();
        counter = 0;
        ShowNextIntructionPage();
    }

    private void DisableAllPage()
    {
        foreach (GameObject gameObject in instructionPages)
        {
            gameObject.SetActive(false);
        }
    }

    public void ShowNextIntructionPage()
    {
        // With three pages, counter 3 wraps to 0, so page index 0 shows again.
        if (counter > instructionPages.Length - 1)
            counter = 0;
        DisableAllPage();
        instructionPages[counter].SetActive(true);
        ++counter;
    }
}
