/*
 * Drives the level detail panel. Start registers the static instance and passes the highest
 * unlocked level to the animator. Locks then sets currentLevel and calls ToggleLevelAnim and
 * LoadLevelInfo, which shows that level's stored best.
 */
using UnityEngine;

public class DetailedUI : MonoBehaviour {
	public static DetailedUI detailedUI;
	public Animator animator;
	public TextMesh levelText;
	public TextMesh bestTimeText;
	public TextMesh movesUsedText;
	public TextMesh recordText;

	// Use this for initialization
	void Start () {
		DetailedUI.detailedUI = this;
		animator.SetBool("showUI", true);
		animator.SetBool("showIntro", true);
		animator.SetInteger("barValue", LevelData.levelData.GetHighestUnlockedLevel());
	}

	public void LoadLevelInfo(){
		levelText.text = (LevelData.levelData.currentLevel + 1).ToString();
		// A movesUsed of zero or less counts as no record, so every field shows placeholders.
		if(LevelData.levelData.levelBest[LevelData.levelData.currentLevel].movesUsed > 0) {
			recordText.text = "Record";
			movesUsedText.text = LevelData.levelData.levelBest[LevelData.levelData.currentLevel].movesUsed.ToString() + " moves";
			// Splits stored seconds into zero-padded mm:ss, so 125 gives 2 and 5, shown as 02:05.
			int bestTimeMinutes = LevelData.levelData.levelBest[LevelData.levelData.currentLevel].timeLeft/60;
			int bestTimeSeconds = LevelData.levelData.levelBest[LevelData.levelData.currentLevel].timeLeft - (bestTimeMinutes*60);
			string bestTimeString = string.Empty;
			if(bestTimeMinutes<10) {
				bestTimeString += "0";
			}
			bestTimeString += bestTimeMinutes.ToString() + ":";
			if(bestTimeSeconds<10) {
				bestTimeString += "0";
			}
			bestTimeString += bestTimeSeconds.ToString();
			bestTimeText.text = bestTimeString; 
		}
		else {
			recordText.text = "No Record";
			movesUsedText.text = "???";
			bestTimeText.text = "???";
		}
	}

	public void ToggleLevelAnim(){
		animator.SetBool("showIntro", false);
		animator.SetBool("showLevel", true);
	}
}
