/*
 * Shows the number of Jelly objects in the scene, recounted at most every 0.3 seconds of unscaled
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class JellyCounter : MonoBehaviour {
	Text label;
	int count;
	float lastUpdate;

	void Awake () {
		label = GetComponent<Text>();
	}

	void OnEnable () {
		// Far in the past, so the first Update after enabling recounts at once.
		lastUpdate = -9000000000.0f;
	}

	void Update () {
		if (lastUpdate + 0.3f > Time.unscaledTime) return;
		lastUpdate = Time.unscaledTime;
		count = GameObject.FindObjectsOfType<Jelly>().Length;
		label.text = count.ToString();
	}
}
