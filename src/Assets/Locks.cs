/*
 * Each lock stands for one level index and reads its state once on Start. A pending unlocking flag
 * plays the unlock animation and is then cleared, so it plays once. Clicking an unlocked lock
 * selects that level for DetailedUI.
 */
using UnityEngine;

public class Locks : MonoBehaviour {
	public int level;
	public Animator animator;
	public Animator clockHands;
	private bool unlocked;

	// Use this for initialization
	void Start () {
		if(LevelData.levelData.levelBest[level].unlocking) {
			animator.SetBool("unlock", true);
			LevelData.levelData.levelBest[level].unlocking = false;
			unlocked = true;
		}
		else if(LevelData.levelData.levelBest[level].unlocked) {
			animator.SetBool("isUnlocked", true);
			unlocked = true;
		}
		else {
			unlocked = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		if(unlocked) {
			LevelData.levelData.currentLevel = level;
			clockHands.SetInteger("minValue", level);
			DetailedUI.detailedUI.ToggleLevelAnim();
			DetailedUI.detailedUI.LoadLevelInfo();
		}	
	}
}
