/*
 * Wobbles a UI element by oscillating its x and y scale each frame, and unpauses the UI whenever
 * it is enabled.
 */
using UnityEngine;

public class JellyEffect : MonoBehaviour
{
    float counter;
    float xvalue;
    float yvalue;
    RectTransform thisTransform;
    void OnEnable()
    {
        UIServer.main.SetPause(false);
    }
    void Start()
    {
        thisTransform = GetComponent<RectTransform>();
    }

    void Update()
    {
        counter += Time.deltaTime;

        // Sine shifted to 0..1, times 0.1, plus 1 keeps each scale within 1.0–1.1; cosine keeps y
        // a quarter cycle out of step with x.
        xvalue = (float)(((Mathf.Sin(counter * 5) + 1f) / 2.0 * 0.1) + 1);
        yvalue = (float)(((Mathf.Cos(counter * 5) + 1f) / 2.0 * 0.1) + 1);
        thisTransform.localScale = new Vector3(xvalue, yvalue, 1);
    }
}
