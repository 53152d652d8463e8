using System.Linq;
using UnityEngine;
using Xunit;

// Playing a level: the board, the specials, the clock and the limits.
public class GameplayTests : TestGame
{
	static WordLevel Row(int i) { return TimeScoreManager.tsm.wordLevelManager.wordLevels[i]; }
	static Gear Gear(int i) { return Get<Gear>("gear" + i); }
	/// <summary>
	/// The letters are read in slot order.
	/// </summary>
	static string Letters(Gear gear) { return new string(gear.gearSlots.Select(s => s.letter).ToArray()); }

	[Fact]
	public void ALevelIsWonWithTheRowsSpellingWordsAndItsResultIsSaved()
	{
		Start();
		Do("click lock1", "click start", "click skip", "click no", "wait 1.1");
		Assert.Equal("gameplay0", Engine.loadedScene);
		Assert.True(TimeScoreManager.tsm.wordLevelManager.GetSuccessfulWordCount() <= 1);
		Assert.All(TimeScoreManager.tsm.wordLevelManager.wordLevels, w => Assert.Equal(w.gearSlots.Length + w.gearDoubleSlots.Length, w.requestedWord.Length));
		Solve();
		Assert.True(LevelData.levelData.success);
		Assert.All(TimeScoreManager.tsm.wordLevelManager.wordLevels, w => Assert.True(w.gearSlots[0].highlightAnimator.GetBool("isEnabled")));
		Do("wait 2");
		Assert.Equal("score", Engine.loadedScene);
		LevelBest best = LevelData.levelData.levelBest[0];
		Assert.Equal(LevelData.levelData.score, best.score);
		Assert.True(best.movesUsed > 0);
		Assert.True(LevelData.levelData.levelBest[1].unlocked);
		Start();
		Assert.Equal(best.score, LevelData.levelData.levelBest[0].score);
		Assert.True(Animator("lock2").GetBool("unlock"));
	}

	[Fact]
	public void QuarterTurnsMoveTheLettersRoundInBothDirections()
	{
		Start();
		Open("gameplay0", 0);
		Gear gear = Gear(1);
		float z = gear.transform.localEulerAngles.z;
		string before = Letters(gear);
		// A drag snaps to whole quarter turns: 100 degrees turns the gear by 90. That moves every
		// letter one slot back and passes them on to the rows the gear feeds.
		Do("drag gear1 100");
		Assert.Equal((z + 90) % 360, gear.transform.localEulerAngles.z);
		Assert.Equal(before.Substring(1) + before[0], Letters(gear));
		Assert.Equal(before[3], Row(2).gearSlots[0].letter);
		Assert.Equal(before[2], Row(1).gearDoubleSlots[0].gearSlots[0].letter);
		// From +90, a drag of -170 snaps to -180, which leaves the gear at z+270 and the letters
		// three slots round.
		Do("drag gear1 -170");
		Assert.Equal((z + 270) % 360, gear.transform.localEulerAngles.z);
		Assert.Equal(before.Substring(3) + before.Substring(0, 3), Letters(gear));
		Assert.Equal(before[3], Row(0).gearSlots[0].letter);
		foreach (string upright in new[] { "letter", "power" })
		{
			// Both objects are expected to turn against gear3, so their z plus gear3's z is a
			// multiple of 360.
			Assert.Equal(0, (Find(upright).transform.localEulerAngles.z + Find("gear3").transform.localEulerAngles.z) % 360);
		}
		// Each drag counts as one move, however many quarters it turns.
		Assert.Equal(2, TimeScoreManager.tsm.movesUsed);
	}

	[Fact]
	public void ADoubleSlotSwapsItsLetterAndFindsItsCorrectSide()
	{
		Start();
		Open("gameplay0", 0);
		GearDoubleSlot slot = Get<GearDoubleSlot>("double1");
		char front = slot.GetLetter(), back = slot.textMesh[1].text[0];
		int movesLeft = TimeScoreManager.tsm.movesLeft;
		Do("click double1");
		Assert.Equal(back, slot.GetLetter());
		Assert.Equal(back.ToString(), slot.textMesh[0].text);
		Assert.Equal(front.ToString(), slot.textMesh[1].text);
		Assert.Equal(movesLeft - 1, TimeScoreManager.tsm.movesLeft);
		Assert.Equal(1, TimeScoreManager.tsm.movesUsed);
		// The slot is on its correct side exactly when usingSelfLetter matches wordLetterIndex ==
		// 1. SwapToCorrectSide returns true only when it had to swap.
		bool wrongSide = slot.usingSelfLetter != (slot.wordLetterIndex == 1);
		Assert.Equal(wrongSide, slot.SwapToCorrectSide());
		Assert.False(slot.SwapToCorrectSide());
		Assert.Equal(slot.gearSlots[slot.wordLetterIndex].letter, slot.GetLetter());
	}

	[Fact]
	public void AnAutomaticGearTurnsByItselfAndCantBeDragged()
	{
		Start();
		Open("gameplay2", 2);
		Gear gear = Gear(2);
		Do("wait 0.5");
		float z = gear.transform.localEulerAngles.z;
		string letters = Letters(gear);
		// A drag on an automatic gear is ignored and counts no move.
		Do("drag gear2 90");
		Assert.Equal(z, gear.transform.localEulerAngles.z);
		Do("wait 2");
		// Within the two seconds the gear turns three quarters by itself.
		Assert.Equal((z + 270) % 360, gear.transform.localEulerAngles.z);
		Assert.Equal(letters.Substring(3) + letters.Substring(0, 3), Letters(gear));
		Assert.Equal(0, TimeScoreManager.tsm.movesUsed);
	}

	[Fact]
	public void ABreakableGearLocksForFiveSecondsAfterTwoMoves()
	{
		Start();
		Open("gameplay4", 4);
		Gear gear = Gear(3);
		Do("drag gear3 90");
		// brokenValue rises by 2 with each move. After the second move the gear refuses drags
		// until five seconds have passed.
		Assert.Equal(2, gear.animator.parameters["brokenValue"]);
		Do("drag gear3 90");
		Assert.Equal(4, gear.animator.parameters["brokenValue"]);
		float z = gear.transform.localEulerAngles.z;
		Do("drag gear3 90");
		Assert.Equal(z, gear.transform.localEulerAngles.z);
		Do("wait 5");
		Assert.Equal(0, gear.animator.parameters["brokenValue"]);
		Do("drag gear3 90");
		Assert.Equal((z + 90) % 360, gear.transform.localEulerAngles.z);
	}

	[Fact]
	public void OnCheckerLevelsRowsLightOnlyWhenAllAreRight()
	{
		Start();
		Open("gameplay8", 8);
		GearDoubleSlot slot = Get<GearDoubleSlot>("double1");
		// The double slot is put on its correct side first. Then a drag of 360 - z brings each
		// gear to 0.
		if (slot.usingSelfLetter == (slot.wordLetterIndex == 1)) Do("click double1");
		foreach (string gear in new[] { "gear1", "gear2", "gear3" })
		{
			float z = Find(gear).transform.localEulerAngles.z;
			Do("drag " + gear + " " + (360 - z));
		}
		Assert.True(Row(0).dictionary.CheckIfWordExists(Row(0).combinedWord));
		Assert.False(Row(1).dictionary.CheckIfWordExists(Row(1).combinedWord));
		// Here row 0 spells a word while row 1 doesn't, and row 0 still stays unlit.
		Assert.False(Row(0).gearSlots[0].highlightAnimator.GetBool("isEnabled"));
		Solve();
		Assert.True(LevelData.levelData.success);
		Assert.True(Row(0).gearSlots[0].highlightAnimator.GetBool("isEnabled"));
	}

	[Fact]
	public void BackwardRowsReadRightToLeft()
	{
		Start();
		Open("gameplay11", 11);
		WordLevel[] rows = TimeScoreManager.tsm.wordLevelManager.wordLevels;
		Assert.Equal(2, rows.Count(r => r.backwards));
		Solve();
		Assert.True(LevelData.levelData.success);
		foreach (WordLevel row in rows.Where(r => r.gearDoubleSlots.Length == 0))
		{
			string leftToRight = new string(row.gearSlots.Select(s => s.letter).ToArray());
			Assert.Equal(row.requestedWord, row.backwards ? new string(leftToRight.Reverse().ToArray()) : leftToRight);
		}
		// combinedWords keeps the rows in the reverse of their order in wordLevels.
		Assert.Equal(rows.Reverse().Select(r => r.requestedWord), LevelData.levelData.combinedWords.Cast<string>());
	}

	[Fact]
	public void HiddenGearsShowTheirLettersOnlyInFront()
	{
		Start();
		Open("gameplay_radioBonus", 1000);
		// A letter with alpha 0 is hidden. Turning gear2 shows its letters while gear3's stay
		// hidden.
		Assert.All(Gear(2).gearSlots.Concat(Gear(3).gearSlots), s => Assert.Equal(0, s.textMesh.color.a));
		Assert.All(Gear(1).gearSlots, s => Assert.Equal(1, s.textMesh.color.a));
		Do("drag gear2 90");
		Assert.All(Gear(2).gearSlots, s => Assert.Equal(1, s.textMesh.color.a));
		Assert.All(Gear(3).gearSlots, s => Assert.Equal(0, s.textMesh.color.a));
	}

	[Fact]
	public void ASetGearStartsRightAndCantBeTurned()
	{
		Start();
		LevelData.levelData.setGear = true;
		LevelData.levelData.setGearAmt = 1;
		Open("gameplay0", 0);
		Gear gear = TimeScoreManager.tsm.gearManager.gears.Single(g => g.setGear);
		Assert.Equal(0, gear.transform.localEulerAngles.z);
		Assert.True(gear.setContainer.activeSelf);
		Do("drag " + gear.name + " 90");
		Assert.Equal(0, gear.transform.localEulerAngles.z);
		Assert.Equal(0, TimeScoreManager.tsm.movesUsed);
	}

	[Fact]
	public void TheMoveLimitAddsTheLeastMovesAndTheScoreCountsTimeAndMoves()
	{
		Start();
		Open("gameplay0", 0);
		TimeScoreManager tsm = TimeScoreManager.tsm;
		// The fewest moves are 3, plus one for each double slot whose wordLetterIndex is 1. The
		// limit adds 5 more, so one such slot gives 4 and 9.
		int least = 3 + new[] { "double1", "double2" }.Count(d => Get<GearDoubleSlot>(d).wordLetterIndex == 1);
		Assert.Equal(least, tsm.targetMoveAmount);
		Assert.Equal(5 + least, tsm.movesLeft);
		Assert.Equal((5 + least).ToString(), Text("movesLeft"));
		Solve();
		// The score is movesUsed × 100 + timeLeft × 10 + movesLeft × 100.
		Assert.Equal(tsm.movesUsed * 100, LevelData.levelData.movesUsedScore);
		Assert.Equal(tsm.timeLeft * 10, LevelData.levelData.timerScore);
		Assert.Equal(tsm.movesLeft * 100, LevelData.levelData.movesLeftScore);
		Assert.Equal(LevelData.levelData.timerScore + LevelData.levelData.movesLeftScore + LevelData.levelData.movesUsedScore, LevelData.levelData.score);

		Open("gameplay0", 0);
		// Two moves that cancel each other out leave the moves-used part at 0.
		Do("drag gear2 90", "drag gear2 -90");
		Solve();
		Assert.True(LevelData.levelData.success);
		Assert.Equal(0, LevelData.levelData.movesUsedScore);
	}

	[Fact]
	public void TheClockCountsDownAndRunningOutOffersExtraTime()
	{
		Start();
		LevelData.levelData.extraTimeAmt = 1;
		Open("gameplay0", 0);
		Do("wait 9");
		Assert.Equal("01:20", Text("timer"));
		Assert.True(Get<GUITexture>("timerFill").pixelInset.width < -100);
		Assert.False(Animator("warningLights").GetBool("isActive"));
		Do("wait 63");
		Assert.True(Animator("warningLights").GetBool("isActive"));
		Do("wait 18");
		Assert.Equal("00:00", Text("timer"));
		Assert.True(Animator("ingameIAP").GetBool("showToolbox"));
		Assert.True(Find("timeDesc1").activeInHierarchy);
		Assert.Contains("InputBlocker", Do("click double1"));
		Do("click iapYes");
		Assert.Equal(60, TimeScoreManager.tsm.timeLeft);
		Assert.Equal(0, LevelData.levelData.extraTimeAmt);
		Assert.False(Find("inputBlocker").activeSelf);
		Do("wait 75");
		Assert.Equal("score", Engine.loadedScene);
		Assert.False(LevelData.levelData.success);
	}

	[Fact]
	public void RunningOutOfMovesOffersExtraMovesAndNoFailsTheLevel()
	{
		Start();
		LevelData.levelData.extraMovesAmt = 1;
		Open("gameplay0", 0);
		int moves = TimeScoreManager.tsm.movesLeft;
		// Alternating ±90 spends moves without changing any row.
		for (int i = 0; i < moves; i++) Do("drag gear2 " + (i % 2 == 0 ? 90 : -90));
		Assert.True(Animator("ingameIAP").GetBool("showToolbox"));
		Assert.True(Find("movesDesc1").activeInHierarchy);
		Do("click iapYes");
		Assert.Equal(moves, TimeScoreManager.tsm.movesLeft);
		Assert.True(LevelData.levelData.extraMovesUsed);
		for (int i = 0; i < moves; i++) Do("drag gear2 " + (i % 2 == 0 ? 90 : -90));
		Assert.Equal("fail", Animator("messageUI").state);

		Open("gameplay0", 0);
		// With extraMovesUsed cleared and no extra moves owned, the offer becomes a purchase. It
		// isn't paid, so No fails the level.
		LevelData.levelData.extraMovesUsed = false;
		for (int i = 0; i < moves; i++) Do("drag gear2 " + (i % 2 == 0 ? 90 : -90));
		Assert.True(Find("movesDesc2").activeInHierarchy);
		Do("click iapYes");
		Assert.Contains("Market: Extra Moves ($0.99) not paid", output.ToString());
		Do("click iapNo");
		Assert.Equal("fail", Animator("messageUI").state);
	}

	[Fact]
	public void ForfeitAsksAndAFailedLevelShowsTheSolutionThenTheWantedWords()
	{
		Start();
		Open("gameplay0", 0);
		// forfeitYes isn't shown until forfeit is clicked.
		Assert.Equal("The button forfeitYes isn't shown", Do("click forfeitYes"));
		Do("click forfeit");
		Assert.True(Animator("forfeitDialog").GetBool("showUI"));
		Assert.Contains("InputBlocker", Do("drag gear1 90"));
		Do("click forfeitNo");
		Assert.False(Animator("forfeitDialog").GetBool("showUI"));
		Do("drag gear1 90");
		Assert.Equal(1, TimeScoreManager.tsm.movesUsed);
		string[] wanted = TimeScoreManager.tsm.wordLevelManager.wordLevels.Reverse().Select(w => w.requestedWord).ToArray();
		Do("click forfeit", "click forfeitYes", "wait 1.5");
		while (TimeScoreManager.tsm.gearManager.rotatingToCorrectPosition) Do("wait 0.1");
		Assert.Equal("gameplay0", Engine.loadedScene);
		Assert.All(TimeScoreManager.tsm.gearManager.gears, g => Assert.Equal(0, g.transform.localEulerAngles.z));
		Assert.All(TimeScoreManager.tsm.wordLevelManager.wordLevels, w => Assert.Equal(w.requestedWord, w.combinedWord));
		Do("wait 6");
		Assert.Equal("The button next isn't shown", Do("click next"));
		Assert.Equal("score", Engine.loadedScene);
		Assert.Equal(wanted, new[] { Text("word1"), Text("word2"), Text("word3") });
	}
}
