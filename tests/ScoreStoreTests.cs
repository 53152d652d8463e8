/*
 * Drives the score screen, the ads and the store through Program commands. Scenes notes how long
 * the output is, runs the commands and collects only the "Scene: " lines printed afterwards, so an
 * ad scene shown before a target reads as "ad toolbox". Won writes a result into LevelData and
 * opens the score scene for a level. That lets each test check where next, retry and level
 * selection lead. In the store tests, SoomlaStore.PayNextPurchase marks a buy as paid.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The score screens, the ads between scenes and the store.
public class ScoreStoreTests : TestGame
{
	// the scenes that a command loads, in order
	string Scenes(params string[] commands)
	{
		// output holds all console text since the test began, so starting from its current length
		// keeps only the new lines.
		int from = output.ToString().Length;
		Do(commands);
		// Substring(7) removes the 7 characters of "Scene: ", and Trim removes any leftover
		// carriage return.
		return string.Join(" ", output.ToString().Substring(from).Split('\n').Where(l => l.StartsWith("Scene: ")).Select(l => l.Substring(7).Trim()));
	}

	void Won(int level, int score, int maxScore)
	{
		// A zero score is recorded as a failed level.
		LevelData.levelData.success = score > 0;
		LevelData.levelData.score = score;
		LevelData.levelData.maxScore = maxScore;
		Open("score", level);
	}

	[Fact]
	public void TheScoreScreenShowsTheResultAndGoesOnThroughAnAd()
	{
		Start();
		Open("gameplay0", 0);
		Solve();
		Do("wait 2");
		Assert.Equal("score", Engine.loadedScene);
		Assert.Equal("Level 1", Text("round"));
		Assert.Equal(3, Animator("scoreBar").parameters["value"]);
		Assert.True(Animator("buttons").GetBool("showNextLvl"));
		LevelData data = LevelData.levelData;
		// The time is shown as one minute plus the seconds over 60; for example, 75 shows as
		// "01:15".
		Assert.Equal(string.Format("01:{0:00}", data.timeLeft - 60), Text("timeLeft"));
		Assert.Equal(data.movesUsed.ToString(), Text("movesUsed"));
		Assert.Equal(data.movesLeftScore.ToString(), Text("movesLeftScore"));
		Assert.Equal(data.score.ToString(), Text("score"));
		Assert.Equal(new[] { Text("word1"), Text("word2"), Text("word3") }, data.combinedWords.Cast<string>());
		Do("wait 1");
		Assert.True(Get<AudioSource>("fireworks").isPlaying);
		// Next moves the current level to 1, and an ad scene comes before the toolbox.
		Assert.Equal("ad toolbox", Scenes("click next"));
		Assert.Contains("Ad: a blank interstitial is shown and closed", output.ToString());
		Assert.Equal(1, data.currentLevel);
		Won(1, 0, 0);
		Assert.Equal("ad toolbox", Scenes("click retry"));
		Won(1, 0, 0);
		Assert.Equal("ad levelSelection", Scenes("click levelSelection"));
		// Level index 11 is the last level: next leads to morelevels with no ad, and continue
		// returns to level selection.
		Won(11, 2000, 2500);
		Assert.Equal("morelevels", Scenes("click next"));
		Assert.Equal("levelSelection", Scenes("click continue"));
	}

	[Fact]
	public void StarsFollowTheShareOfTheBestScore()
	{
		Start();
		// Each case is score, maximum score and expected stars. 0 gives 0 stars, 329 of 1000 gives
		// 1, 330 gives 2 and 660 gives 3, so the star boundaries lie between 32.9% and 33% and at
		// 66%.
		foreach (int[] c in new[] { new[] { 0, 1000, 0 }, new[] { 329, 1000, 1 }, new[] { 330, 1000, 2 }, new[] { 660, 1000, 3 } })
		{
			Won(0, c[0], c[1]);
			Assert.Equal(c[2], Animator("scoreBar").parameters["value"]);
		}
	}

	[Fact]
	public void NextAndRetryOpenEachLevelsSceneWithOrWithoutAds()
	{
		// scenes[level] is the scene that opens a 0-based level: levels 2, 4, 8 and 11 open their
		// instruction scenes, and the others open the toolbox.
		string[] scenes = { "toolbox", "toolbox", "instructions_automatic", "toolbox", "instructions_breakable", "toolbox", "toolbox", "toolbox", "instructions_checker", "toolbox", "toolbox", "instructions_backward" };
		Start();
		foreach (bool ads in new[] { true, false })
		{
			LevelData.levelData.disableAds = !ads;
			for (int level = 0; level < 12; level++)
			{
				Won(level, 100, 100);
				Assert.Equal((ads ? "ad " : "") + scenes[level], Scenes("click retry"));
				Won(level, 100, 100);
				// Next from the last level goes to morelevels without an ad, whether or not ads
				// are enabled.
				Assert.Equal(level == 11 ? "morelevels" : (ads ? "ad " : "") + scenes[level + 1], Scenes("click next"));
			}
			// Level 1000 is beyond the level list, and retry from it leads back to level
			// selection.
			Won(1000, 100, 100);
			Assert.Equal((ads ? "ad " : "") + "levelSelection", Scenes("click retry"));
			Won(5, 100, 100);
			Assert.Equal((ads ? "ad " : "") + "levelSelection", Scenes("click levelSelection"));
		}
	}

	[Fact]
	public void TheStoreShowsItsItemsAndAnswersUnpaid()
	{
		Start();
		Assert.Equal("store", Scenes("click store"));
		// Opening the store restores transactions first, so its message dialog must be closed
		// before the items can be clicked.
		Assert.Equal("Transactions restored.", Text("messageDialog"));
		Do("click messageClose");
		Assert.False(Find("messageDialog").activeSelf);
		Do("click time");
		Assert.Equal("Adds an additional 2/3 \nof the maximum time if \nthe timer reaches 0.", Text("itemDescription"));
		Assert.Equal("$0.99", Text("itemCost"));
		// While an item's details are open, the paging button next stays hidden until cancel.
		Assert.False(Find("next").activeSelf);
		Do("click buy");
		Assert.Contains("Market: Extra Time ($0.99) not paid", output.ToString());
		Assert.Equal(0, LevelData.levelData.extraTimeAmt);
		Do("click cancel", "click next");
		Assert.True(Find("itemSelection2").activeSelf);
		Assert.False(Find("itemSelection").activeSelf);
		Do("click levels");
		Assert.Equal("$1.99", Text("itemCost"));
		Do("click buy");
		Assert.Contains("Market: Unlock All Levels ($1.99) not paid", output.ToString());
		// An unpaid buy leaves the last level locked.
		Assert.False(LevelData.levelData.levelBest[11].unlocked);
		Do("click cancel");
		Assert.True(Find("itemSelection2").activeSelf);
		Assert.True(Find("prev").activeSelf);
		// Once everything is owned, buying shows a message instead of going to the market.
		LevelData.levelData.UnlockAllLevels();
		LevelData.levelData.disableAds = true;
		Do("click levels", "click buy");
		Assert.Equal("All levels are unlocked already.", Text("messageDialog"));
		Do("click messageClose", "click cancel", "click ads", "click buy");
		Assert.Equal("Already purchased.", Text("messageDialog"));
		Do("click restore");
		Assert.Equal("Transactions restored.", Text("messageDialog"));
		Do("click messageClose", "click cancel", "click prev");
		Assert.True(Find("itemSelection").activeSelf);
		Assert.Equal("levelSelection", Scenes("click close"));
	}

	[Fact]
	public void PaidPurchasesAddTheItemAndAreSaved()
	{
		Start();
		Do("click store", "click messageClose");
		foreach (string item in new[] { "time", "moves", "gear", "levels", "ads" })
		{
			if (item == "levels") Do("click next");
			// Each item gets its own PayNextPurchase, so each of the five buys is paid.
			SoomlaStore.PayNextPurchase();
			Do("click " + item, "click buy", "click cancel");
		}
		Do("click close");
		// The restart reads the data back from disk, showing that each purchase was saved.
		Start();
		LevelData data = LevelData.levelData;
		Assert.Equal(new[] { 1, 1, 1 }, new[] { data.extraTimeAmt, data.extraMovesAmt, data.setGearAmt });
		Assert.True(data.disableAds);
		Assert.True(Animator("lock12").GetBool("isUnlocked"));

		StoreInventory.TakeItem(StoreAssets.NO_ADS_NONCONS.ItemId, 1);
		data.disableAds = false;
		Do("click store");
		Assert.True(data.disableAds);

		Open("gameplay0", 0);
		StoreInventory.TakeItem(StoreAssets.EXTRA_MOVES.ItemId, 1);
		data.extraMovesAmt = 0;
		// Turning gear2 by +90 and -90 in turn uses one move per drag until none are left, which
		// brings up the offer of extra moves.
		for (int i = TimeScoreManager.tsm.movesLeft; i > 0; i--) Do("drag gear2 " + (i % 2 == 0 ? 90 : -90));
		SoomlaStore.PayNextPurchase();
		// The paid offer adds one extra move to the stock. The second iapYes spends it, and
		// movesLeft returns to its maximum.
		Do("click iapYes", "wait 0.1");
		Assert.Equal(1, data.extraMovesAmt);
		Assert.True(Find("movesDesc1").activeInHierarchy);
		Do("click iapYes");
		Assert.Equal(0, data.extraMovesAmt);
		Assert.Equal(TimeScoreManager.tsm.maxMovesLeft, TimeScoreManager.tsm.movesLeft);
	}

	[Fact]
	public void TheRadioBonusIsPlayedAndKeepsNoRecord()
	{
		Start();
		LevelData.levelData.UnlockAllLevels();
		// The radio bonus passes through the hidden-level instructions and the toolbox before its
		// own gameplay scene.
		Assert.Equal("instructions_hidden toolbox gameplay_radioBonus", Scenes("click radio", "click instructions", "click no"));
		Assert.Equal("Restricted Airspace Radio", Text("levelNumber"));
		Do("wait 1.1");
		Solve();
		Assert.Equal("score_bonus", Scenes("wait 2"));
		Assert.Equal("Restricted Airspace Radio Bonus", Text("round"));
		// The bonus changes no level record.
		Assert.All(LevelData.levelData.levelBest, b => Assert.Equal(0, b.score));
		Assert.False(Animator("buttons").GetBool("showNextLvl"));
		Assert.Equal("levelSelection", Scenes("click levelSelection"));
	}
}
