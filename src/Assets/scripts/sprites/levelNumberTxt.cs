/*
 * Sets the GUI text to the one-based level, so level 0 shows "LEVEL 1". Level 1000 shows a fixed
 * title instead.
 */
using UnityEngine;

public class levelNumberTxt : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (LevelData.levelData != null) {
			if (LevelData.levelData.currentLevel != 1000) {
				guiText.text = "LEVEL " + (LevelData.levelData.currentLevel + 1);
			} else {
				guiText.text = "Restricted Airspace Radio";
			}
		}
	}
}
