/*
 * On enable, places a notch along its parent at the chosen star's score as a fraction of the
 * third-star score.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class ScoreBarNotch : MonoBehaviour {
	RectTransform rect;
	public StarType star;

	void Awake () {
		rect = GetComponent<RectTransform>();
	}

	void OnEnable () {
		if (LevelProfile.main == null) return;
		float position = 0;
		float max = LevelProfile.main.thirdStarScore;
		switch (star) {
			case StarType.First:
				position = LevelProfile.main.firstStarScore;
			break;
			case StarType.Second:
				position = LevelProfile.main.secondStarScore;
			break;
			case StarType.Third:
				position = LevelProfile.main.thirdStarScore;
			break;
		}
		position = position/max;
		Vector2 anchored = rect.anchoredPosition;
		// Centres the notch on that point: a second star of 2000 out of 4000, in a 600-wide parent
		// with a 20-wide notch, gives x = 290.
		anchored.x = position * ((RectTransform)rect.parent).rect.width - rect.rect.width/2.0f;
		rect.anchoredPosition = anchored;
	}
}
