using UnityEngine;

public class RadioBonusBtn : MonoBehaviour {
	public Animator animator;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown() {
		if (LevelData.levelData.GetHighestUnlockedLevel() >= 11) {
			LevelData.levelData.currentLevel = 1000;
			Application.LoadLevel("instructions_hidden");

		} else {
			BonusLevelDialog.bld.ShowDialog();
		}
	}
}
