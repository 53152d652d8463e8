/*
 * Plays the title, level selection, instructions and toolbox screens through Program commands, and
 * checks settings kept across restarts. Most tests begin with TestGame.Start, which ends on level
 * selection, then click objects by name. They read back texts, animator parameters and whether
 * sounds play. Some tests change LevelData fields and reload levelSelection with
 * Application.LoadLevel, followed by a short wait so the scene is built before any click.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Title, level selection, instructions, toolbox, sound settings, the radio's dialog, screen fitting.
public class StartTests : TestGame
{
	[Fact]
	public void TitleOpensLevelSelectionKeepsTheScreenOnAndEscapeQuits()
	{
		// Program.Start is called directly, without TestGame.Start's 6-second wait, so the title
		// scene can still be seen.
		Program.Start();
		// After 4 seconds the title is still showing; by 6 seconds level selection has loaded.
		Do("wait 4");
		Assert.Equal("title", Engine.loadedScene);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Do("wait 2");
		Assert.Equal("levelSelection", Engine.loadedScene);
		// Escape on level selection quits, and Command adds "Game quit." to what it returns.
		Assert.Contains("Game quit.", Do("key escape"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ProgressAndSoundSettingsAreKeptBetweenRuns()
	{
		Start();
		Do("click soundOpen", "click music", "click effects", "click soundClose");
		LevelData.levelData.UnlockAllLevels();
		// The second Start builds a new engine, so the values checked next come from the saved
		// data.
		Start();
		Assert.True(Animator("lock12").GetBool("isUnlocked"));
		Assert.Equal(0, LevelData.levelData.enableBgm);
		Assert.Equal(0, LevelData.levelData.enableSound);
		Assert.False(Animator("soundDialog").GetBool("isAudioEnabled"));
		Assert.False(Get<AudioSource>("bgm").isPlaying);
	}

	[Fact]
	public void LocksShowTheLevelsRecordAndALockedLockDoesNothing()
	{
		Start();
		LevelData.levelData.levelBest[0].movesUsed = 4;
		// A best time of 75 seconds shows as "01:15".
		LevelData.levelData.levelBest[0].timeLeft = 75;
		// A level marked as unlocking plays its lock's unlock animation on the next visit to level
		// selection, and the flag is then cleared.
		LevelData.levelData.levelBest[1].unlocking = true;
		Application.LoadLevel("levelSelection");
		Do("wait 0.1");
		Assert.True(Animator("lock2").GetBool("unlock"));
		Assert.False(LevelData.levelData.levelBest[1].unlocking);
		Do("click lock1");
		Assert.Equal("1", Text("level"));
		Assert.Equal("Record", Text("record"));
		Assert.Equal("4 moves", Text("movesUsed"));
		Assert.Equal("01:15", Text("bestTime"));
		Do("click lock2");
		Assert.Equal("2", Text("level"));
		Assert.Equal("No Record", Text("record"));
		// Lock 3 is still locked, so the current level and the panel stay on level 2.
		Do("click lock3");
		Assert.Equal(1, LevelData.levelData.currentLevel);
		Assert.Equal("2", Text("level"));
	}

	[Fact]
	public void InstructionPagesStepToTheToolboxAndSkipGoesThereAtOnce()
	{
		Start();
		Do("click lock1", "click start");
		Assert.Equal("instructions", Engine.loadedScene);
		Assert.Equal("LEVEL 1", Text("levelNumber"));
		// The instructions have three pages: the first click shows i2, and the third click moves
		// on to the toolbox.
		Do("click instructions");
		Assert.True(Animator("instructions").GetCurrentAnimatorStateInfo(0).IsName("i2"));
		Do("click instructions");
		Assert.Equal("instructions", Engine.loadedScene);
		Do("click instructions");
		Assert.Equal("toolbox", Engine.loadedScene);

		LevelData.levelData.UnlockAllLevels();
		// Each lock number is the 0-based level plus 1; these four levels open their own
		// instruction scenes.
		foreach (int level in new[] { 2, 4, 8, 11 })
		{
			Application.LoadLevel("levelSelection");
			Do("wait 0.1", "click lock" + (level + 1), "click start");
			Assert.StartsWith("instructions_", Engine.loadedScene);
			Do("click skip");
			Assert.Equal("toolbox", Engine.loadedScene);
		}
		Application.LoadLevel("levelSelection");
		// Level 1 has no instruction scene and goes straight to the toolbox.
		Do("wait 0.1", "click lock2", "click start");
		Assert.Equal("toolbox", Engine.loadedScene);
		Do("click no");
		Assert.Equal("gameplay1", Engine.loadedScene);
	}

	[Fact]
	public void ToolboxShowsItemsAndStartsTheLevelWithOrWithoutASetGear()
	{
		Start();
		LevelData.levelData.extraTimeAmt = 2;
		Open("toolbox", 0);
		Assert.Equal("2x", Text("extraTimeAmount"));
		Assert.Equal("0x", Text("setGearAmount"));
		// With no set gear in stock, yes tries to buy one; the purchase is not paid, so the
		// toolbox stays open.
		Do("click yes");
		Assert.Contains("Market: Set Gear ($0.99) not paid", output.ToString());
		Assert.Equal("toolbox", Engine.loadedScene);
		LevelData.levelData.setGearAmt = 1;
		// The wait lets the toolbox update its count text.
		Do("wait 0.1");
		Assert.Equal("1x", Text("setGearAmount"));
		Do("click yes", "wait 1.1");
		Assert.Equal("gameplay0", Engine.loadedScene);
		Assert.True(LevelData.levelData.setGear);
		Assert.Equal(0, LevelData.levelData.setGearAmt);
		// Exactly one gear is the set gear, and it sits at an angle of 0.
		Assert.Single(TimeScoreManager.tsm.gearManager.gears, g => g.setGear && g.transform.localEulerAngles.z == 0);
		Open("toolbox", 0);
		Do("click no");
		Assert.False(LevelData.levelData.setGear);
		Assert.Equal("gameplay0", Engine.loadedScene);
	}

	[Fact]
	public void SoundDialogTogglesMusicAndEffectsAndKeepsThem()
	{
		Start();
		Assert.True(Get<AudioSource>("bgm").isPlaying);
		Do("click soundOpen");
		Assert.True(Animator("soundDialog").GetBool("isShow"));
		Do("click effects");
		Assert.Equal(0, PlayerPrefs.GetInt("enableSound"));
		// Three clicks turn music off, on and off again.
		Do("click music", "click music", "click music");
		Assert.False(Animator("soundDialog").GetBool("isAudioEnabled"));
		Do("click soundClose");
		Assert.False(Animator("soundDialog").GetBool("isShow"));
		Assert.Contains("enableBgm=0", File.ReadAllText(Path.Combine(dataPath, "PlayerPrefs.txt")));
		Application.LoadLevel("levelSelection");
		Do("wait 0.1");
		Assert.False(Get<AudioSource>("bgm").isPlaying);
		Open("gameplay0", 0);
		Do("drag gear1 90");
		// With effects off, turning a gear plays none of its sounds.
		Assert.DoesNotContain(Find("gear1").GetComponents<AudioSource>(), a => a.isPlaying);
	}

	[Fact]
	public void RadioWithLevelsLockedShowsADialogThatCloses()
	{
		Start();
		Do("click radio");
		Assert.Equal("levelSelection", Engine.loadedScene);
		Assert.True(Animator("bonusDialog").GetBool("isShow"));
		Do("click bonusDialogClose");
		Assert.False(Animator("bonusDialog").GetBool("isShow"));
	}

	[Fact]
	public void TextsAndTexturesFitTheScreen()
	{
		// A portrait 720 by 1280 screen is expected to give font size 18, and the 1280 by 720
		// store background a scale of 5.625.
		Screen.width = 720;
		Screen.height = 1280;
		Start();
		Open("toolbox", 4);
		Assert.Equal("LEVEL 5", Text("levelNumber"));
		Assert.Equal(18, Get<GUIText>("levelNumber").fontSize);
		Screen.width = 1280;
		Screen.height = 720;
		Open("store", 0);
		Assert.Equal(5.625f, Find("background").transform.localScale.x, 3);
	}
}
