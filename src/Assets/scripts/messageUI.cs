/*
 * Handles the end of a round. One handler restarts each gear's "scoring" animation and loads the
 * score scene. The other rotates the gears to their correct positions, waits, then loads the next
 * scene. Level 1000 uses the bonus scenes.
 */
using UnityEngine;
using System.Collections;

public class messageUI : MonoBehaviour
{
	public void PrepareForAutoRotation()
	{
		foreach(Gear g in TimeScoreManager.tsm.gearManager.gears)
		{
			g.animator.SetBool("scoring", false);
			g.animator.SetBool("scoring", true);
		}
			
		if(LevelData.levelData.currentLevel != 1000)
		{
			Application.LoadLevel("score");
		}
		else
		{	
			Application.LoadLevel("score_bonus");
		}
	}
	
	public void ShowBestConfig()
	{
		StartCoroutine(TimeScoreManager.tsm.gearManager.RotateToCorrectPosition());
		
		StartCoroutine(WaitForFinishRotation());
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	private IEnumerator WaitForFinishRotation()
	{
		// For level 1000 the level selection loads at once, without waiting for the rotation
		// coroutine.
		if(LevelData.levelData.currentLevel != 1000)
		{
			// Polls once per frame until the gear manager clears its rotating flag, then holds the
			// final layout for 5 seconds before loading the score scene.
			while(TimeScoreManager.tsm.gearManager.rotatingToCorrectPosition)
			{
				yield return null;
			}
			yield return new WaitForSeconds(5.0f);
			Application.LoadLevel("score");
		}
		else
		{	
			Application.LoadLevel("levelSelection");
		}
	}
	
	void PlayFireworksSound()
	{
		audio.Play();
	}
}
