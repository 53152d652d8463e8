using UnityEngine;

public class TimeScoreManager : MonoBehaviour
{
	public static TimeScoreManager tsm;
	
	public int maxScore;
	public int timeLeft;
	public int maxTimeLeft;
	public int movesLeft;
	public int maxMovesLeft;
	public int movesUsed;
	public int targetMoveAmount; //for bonus rounds
	
	public bool billing;
	public bool endingMatch;
	
	public GUIText timer;
	public GUIText textMovesLeft;
	public GearManager gearManager; //get data about each gear
	public WordLevelManager wordLevelManager; //for adding words to level data
	public Animator messageUI; //for the result
	
	//where the time is stopped if you press pause button
	private float t;
	
	// Use this for initialization
	void Start () 
	{
		//display the moves
		UpdateMovesLeft();
		movesUsed = 0;
		
		//equation: minus 1 because DecreaseTimeLeft on Start(), match structure 2, match structure 1
		maxScore = (timeLeft - 1) * 10 + targetMoveAmount * 100;
		
		tsm = this;
		
		maxMovesLeft = movesLeft;
		maxTimeLeft = timeLeft;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void OnApplicationPause(bool paused) 
	{
	    if (paused)
		{
	        t = Time.realtimeSinceStartup;
	    }
	    else
		{
	        // Real time keeps running while paused, so the whole absence is charged in whole
	        // seconds; reaching zero here waits for the next DecreaseTimeLeft call to be handled.
	        timeLeft -= (int)(Time.realtimeSinceStartup - t);
	        if (timeLeft < 0)
			{
				timeLeft = 0;
			}
	    }
	}
	
	public void DecreaseMovesLeft()
	{
		//move matching
		if(movesLeft > 0)
		{
			movesLeft--;
		}
		
		//for flashiness
		if(((float)movesLeft / (float)maxMovesLeft) <= 0.2f)
		{
			FlashinessContainer.fC.warningLights.SetBool("isActive", true);
		}
		
		//display the moves
		UpdateMovesLeft();
	}
	
	public void DecreaseTimeLeft()
	{
		timeLeft--;
		
		//display on guiText
		DisplayTimeLeft();
		
		//for timerFill
		TimerFill.timerFill.UpdateFillBar((float)timeLeft /((float)maxTimeLeft - 1));
		
		//for flashiness
		if(((float)timeLeft / (float)maxTimeLeft) <= 0.2f)
		{
			FlashinessContainer.fC.warningLights.SetBool("isActive", true);
		}
		
		//play clock tick sound
		if(timeLeft <= 5 && !audio.isPlaying)
		{
			audio.Play();
		}
		else if(timeLeft > 5)
		{
			audio.Stop();
		}
		
		//time is out
		if(timeLeft <= 0)
		{
			timeLeft = 0;
			
			// The first timeout offers bought time; once extra time was used, the round ends with
			// the word check result.
			if(!LevelData.levelData.extraTimeUsed)
			{
				HandleOutOfTime();
			}
			else
			{
				HandleNextRound(wordLevelManager.RecheckAllWords());
			}
		}
	}
	
	public void DisplayTimeLeft()
	{
		// 125 seconds shows as 02:05; minutes of 100 or more show three digits.
		int m = timeLeft / 60;
		int s = timeLeft - m * 60;
		
		string mstr = string.Empty;
		if(m < 10) { mstr += "0"; }
		mstr += m.ToString() + ":";

		if(s < 10) { mstr += "0"; }
		mstr += s.ToString();
		
		timer.text = mstr;
	}
	
	//where the info are stored
	//success or fail will display appropriate screen
	public void HandleNextRound(bool success)
	{
		audio.Stop();
		endingMatch = true;
		
		//for timer fill
		TimerFill.timerFill.decEnabled = false;
		
		//let cancel timer
		CancelInvoke();
		
		//for resetting all slots back on slot property
		InputBlocker.inputBlocker.gameObject.SetActive(true);
		
		//reset all slots for positioning
		foreach(Gear g in gearManager.gears)
		{
			g.RemoveHidden();
		}
		
		//reset all rotations
		foreach(Gear g in gearManager.gears)
		{
			if(g.rotateSpecial)
			{
				g.FixAutoRotate();
				g.rotateSpecial = false;
			}
		}
		
		if(success)
		{
			//clear combined words because its combined twice
			LevelData.levelData.combinedWords.Clear();
			
			//add words to level data 
			wordLevelManager.AddAllWordsToLevelData();
				
			//play scoring animation
			foreach(Gear g in gearManager.gears)
			{
				g.animator.SetBool("scoring", true);
				
				//if a double slot, enable slot animation as well
				foreach(GearSlot gd in g.gearSlots)
				{
					if(gd.gearDoubleSlot != null)
					{
						gd.gearDoubleSlot.animator.SetBool("scoring", true);
					}
				}
			}
			
			// maxScore was fixed in Start; 120 seconds and a target of 5 moves give 119*10 + 500 =
			// 1690.
			LevelData.levelData.maxScore = maxScore;
			LevelData.levelData.timerScore = timeLeft * 10;
			LevelData.levelData.movesLeftScore = movesLeft * 100;
			if(movesUsed <= targetMoveAmount)
			{
				LevelData.levelData.movesUsedScore = targetMoveAmount * 100;
			}
			else
			{
				LevelData.levelData.movesUsedScore = 0;
			}
			// Example: 30 seconds, 2 moves left, 4 used against a target of 5 give 300 + 200 + 500
			// = 1000.
			LevelData.levelData.score = LevelData.levelData.timerScore + LevelData.levelData.movesLeftScore + LevelData.levelData.movesUsedScore;
			LevelData.levelData.timeLeft = timeLeft;
			LevelData.levelData.success = true;
			LevelData.levelData.movesLeft = movesLeft;
			LevelData.levelData.movesUsed = movesUsed;
			
			//update all best score as well
			if(LevelData.levelData.currentLevel != 1000 && LevelData.levelData.score > LevelData.levelData.levelBest[LevelData.levelData.currentLevel].score)
			{
				LevelData.levelData.levelBest[LevelData.levelData.currentLevel].score = LevelData.levelData.score;
				LevelData.levelData.levelBest[LevelData.levelData.currentLevel].maxScore = maxScore;
				LevelData.levelData.levelBest[LevelData.levelData.currentLevel].timeLeft = timeLeft;
				LevelData.levelData.levelBest[LevelData.levelData.currentLevel].movesUsed = movesUsed;
			}
			
			//unlock new level and alert
			if(LevelData.levelData.currentLevel < 11 && !LevelData.levelData.levelBest[LevelData.levelData.currentLevel+1].unlocked)
			{
				LevelData.levelData.levelBest[LevelData.levelData.currentLevel+1].unlocked = true;
				LevelData.levelData.levelBest[LevelData.levelData.currentLevel+1].unlocking = true;
			}
			
			LevelData.levelData.Save();
			
			messageUI.SetTrigger("frameIn");
			messageUI.SetTrigger("complete");
		}
		else //failed
		{
			LevelData.levelData.combinedWords.Clear();
			
			wordLevelManager.AddAllRequestedWordsToLevelData();
			LevelData.levelData.maxScore = 0;
			LevelData.levelData.score=0;
			LevelData.levelData.timerScore = 0;
			LevelData.levelData.movesLeftScore = 0;
			LevelData.levelData.movesUsedScore = 0;
			LevelData.levelData.timeLeft = timeLeft;
			LevelData.levelData.success = false;
			LevelData.levelData.movesLeft = movesLeft;
			LevelData.levelData.movesUsed = movesUsed;
			
			messageUI.SetTrigger("fail");
		}
	}
	
	public void HandleOutOfMoves()
	{
		InputBlocker.inputBlocker.gameObject.SetActive(true);
		CancelInvoke();
		
		TimerFill.timerFill.decEnabled = false;
		
		IngameIAP.ingameIAP.TogglePurchaseMoves();
	}
	
	public void HandleOutOfTime()
	{
		InputBlocker.inputBlocker.gameObject.SetActive(true);
		CancelInvoke();
		
		audio.Stop();
		
		TimerFill.timerFill.decEnabled = false;
		
		IngameIAP.ingameIAP.TogglePurchaseTime();
	}
	
	public void IncreaseMovesUsed()
	{
		movesUsed++;
	}
	
	/// <summary>
	/// Raising max and target too keeps the warning ratio and the moves bonus in step with bought
	/// moves.
	/// </summary>
	public void IncreaseMoveLeft()
	{
		movesLeft++;
		maxMovesLeft++;
		targetMoveAmount++;
		
		UpdateMovesLeft();
	}
	
	/// <summary>
	/// Ticks start after one frame, not one second, so the first second is taken off almost at
	/// once.
	/// </summary>
	public void StartCountdown()
	{
		billing = false;
		TimerFill.timerFill.decEnabled = true;
		InputBlocker.inputBlocker.gameObject.SetActive(false);
		
		//every 1 second
		InvokeRepeating("DecreaseTimeLeft", Time.deltaTime, 1.0f);
	}
	
	public void UpdateMovesLeft()
	{
		textMovesLeft.text = movesLeft.ToString();
	}
}
