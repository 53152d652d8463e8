/*
 * Fills the score screen once on Start from LevelData. It shows the remaining time as zero-padded
 * mm:ss and the moves left and used, and shows the score breakdown only on success. On failure the
 * score meshes keep their scene text.
 */
using UnityEngine;

public class ScoreItems : MonoBehaviour {
	public Animator scoreItems;
	public TextMesh timer;
	public TextMesh movesLeft;
	public TextMesh movesUsed;
	public TextMesh movesLeftScore;
	public TextMesh movesUsedScore;
	public TextMesh timerScore;
	public TextMesh score;
	// Use this for initialization
	void Start () {
		//timer
		int tLeft = LevelData.levelData.timeLeft;
		// With 75 seconds left this gives 1 minute and 15 seconds, shown as 01:15.
		int TLminutes = tLeft/60;
		int TLseconds = tLeft - (TLminutes*60);
		string TLstring = string.Empty;
		if(TLminutes<10) {
			TLstring += "0";
		}
		TLstring += TLminutes.ToString() + ":";
		if(TLseconds<10) {
			TLstring += "0";
		}
		TLstring += TLseconds.ToString();
		timer.text = TLstring;
		//moves mesh
		scoreItems.SetBool("showMovesLeft", true);
		movesLeft.text = LevelData.levelData.movesLeft.ToString();
		movesUsed.text = LevelData.levelData.movesUsed.ToString();
		
		//scoring
		if(LevelData.levelData.success) {
			movesLeftScore.text = LevelData.levelData.movesLeftScore.ToString();
			movesUsedScore.text = LevelData.levelData.movesUsedScore.ToString();
			timerScore.text = LevelData.levelData.timerScore.ToString();
			score.text = LevelData.levelData.score.ToString();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
