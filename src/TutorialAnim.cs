using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Animation must hold clips named "ShowIntroduction" and "HideIntroduction".
/// </summary>
[RequireComponent(typeof(Animation))]
public class TutorialAnim : MonoBehaviour {

    /// <summary>
    /// It shows and hides the intro tutorial at those fixed position.
    /// </summary>
    /// <param name="show">if passed true then shows up otherwise hide.</param>
    public void ShowHideAnim(bool show=true)
    {
        if (show) {
            GetComponent<Animation>().Play("ShowIntroduction");
        } else {
            GetComponent<Animation>().Play("HideIntroduction");
            // Unity cannot start a coroutine on an object inactive in the hierarchy; such an object is
            // deactivated at once, any other only after the full hide clip length.
            if (gameObject.activeInHierarchy) {
                 StartCoroutine(HideCompleted(GetComponent<Animation>()[ "HideIntroduction"].length));
            } else {
                 gameObject.SetActive(false);
            }
        }
    }
    
    private IEnumerator HideCompleted(float waitTime = 0f)
    {     
        yield return new WaitForSeconds(waitTime);
        gameObject.SetActive(false);        
    }  
}
