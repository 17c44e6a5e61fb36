/*
 * On enable, shows this object's children only when the current level's limitation is in
 * visibleMask, and hides them when there is no level profile.
 */
using UnityEngine;

public class LimitationMask : MonoBehaviour {
	public Limitation[] visibleMask;

	void OnEnable () {
		Refresh();
	}

	void Refresh () {
		if (LevelProfile.main == null) {
			SetVisible(false);
			return;
		}
		bool match = false;
		foreach (Limitation m in visibleMask) {
			if (m == LevelProfile.main.limitation) {
				match = true;
				break;
			}
		}
		SetVisible(match);
	}

	void SetVisible (bool v) {
		foreach (Transform child in transform) {
			child.gameObject.SetActive(v);
		}
	}
}
