using System.Collections;
using UnityEngine;

/// <summary>
/// Pulses the "_Glow" value of the glow material (SessionAssistant.main.chipMaterials[2]).
/// </summary>
public class ChangeSpriteGlow : MonoBehaviour
{
    public static ChangeSpriteGlow Instance;

    void Awake()
    {
        Instance = this;
    }

    public void StartImageGlow()
    {
        // A running pulse is stopped first, so starting twice does not pulse twice as fast.
        StopCoroutine("Glow");
        StartCoroutine("Glow");
    }

    public void StopImageGlow()
    {
        StopCoroutine("Glow");
    }

    IEnumerator Glow()
    {
        while (true)
        {
            // Between 0 and 1, one pulse about every 2 seconds.
            SessionAssistant.main.chipMaterials[2].SetFloat("_Glow", (Mathf.Sin(Time.time * 3f) + 1f) / 2f);
            yield return null;
        }
    }
}
