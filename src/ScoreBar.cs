/*
 * Fills a slider with the session score as a fraction of the third-star score, easing the shown
 * value toward the real score.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class ScoreBar : MonoBehaviour {
	Slider slider;
	float target;
	float current;
	int max;

	void Awake () {
		slider = GetComponent<Slider>();
	}

	void OnEnable () {
		if (SessionAssistant.main == null) return;
		current = SessionAssistant.main.score;
		if (LevelProfile.main != null) {
			max = LevelProfile.main.thirdStarScore;
		}
	}

	void Update () {
		if (SessionAssistant.main == null) return;
		target = SessionAssistant.main.score;
		// Each frame moves a third of the remaining gap scaled by frame time, then rounds up; for
		// example, 0 toward 300 at 0.02 s gives 2.
		current = Mathf.CeilToInt(Mathf.MoveTowards(current, target, Time.deltaTime*(target-current)/3.0f));
		slider.value = current/max;
	}
}
