/*
 * Tests LevelData and Dictionary directly, without using the scenes. The save test edits records,
 * amounts and a setting, then saves and writes a PlayerPrefs value. It then restarts the game
 * through TestGame.Start and reads everything back from the new LevelData.levelData. The last test
 * writes a save holding another type, and later a save cut to half its length; each time it
 * expects the game to reach level selection with fresh data.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class BuildTests : TestGame
{
	static LevelData NewLevelData()
	{
		LevelData data = new GameObject("LevelData").AddComponent<LevelData>();
		Engine.Frame();
		return data;
	}

	[Fact]
	public void DictionaryGivesWordsOfTheAskedLengthAndKnowsNoOthers()
	{
		Dictionary dictionary = new GameObject("Dictionary").AddComponent<Dictionary>();
		// Dictionary loads its word list in Start, which runs only on a frame; RequestWord before
		// that would find no list.
		Engine.Frame();
		string word = dictionary.RequestWord(4);
		Assert.Equal(4, word.Length);
		Assert.True(dictionary.CheckIfWordExists(word));
		Assert.True(dictionary.CheckIfWordExists("CAT"));
		Assert.False(dictionary.CheckIfWordExists("QXZ"));
	}

	[Fact]
	public void LevelDataSavesAndLoadsBackRecordsAmountsAndSettings()
	{
		LevelData data = NewLevelData();
		Assert.True(data.levelBest[0].unlocked);
		Assert.False(data.levelBest[1].unlocked);
		data.levelBest[3].score = 1234;
		data.levelBest[3].movesUsed = 6;
		data.levelBest[4].unlocked = true;
		data.setGearAmt = 2;
		data.extraMovesAmt = 1;
		data.disableAds = true;
		data.Save();
		PlayerPrefs.SetInt("enableBgm", 0);
		PlayerPrefs.Save();

		Start();
		data = LevelData.levelData;
		Assert.Equal(1234, data.levelBest[3].score);
		Assert.Equal(6, data.levelBest[3].movesUsed);
		Assert.True(data.levelBest[4].unlocked);
		Assert.Equal(2, data.setGearAmt);
		Assert.Equal(1, data.extraMovesAmt);
		Assert.True(data.disableAds);
		Assert.Equal(0, data.enableBgm);
		// enableSound was never set, so it reads back as its default of 1.
		Assert.Equal(1, data.enableSound);
	}

	[Fact]
	public void LevelDataRefusesASaveHoldingAnotherTypeOrCutShortAndStartsAfresh()
	{
		using (FileStream file = File.Create(Path.Combine(dataPath, "sav.dat")))
		{
			new BinaryFormatter().Serialize(file, new System.Collections.ArrayList { "not a save" });
		}
		Start();
		Assert.Equal("levelSelection", Engine.loadedScene);
		Assert.True(LevelData.levelData.levelBest[0].unlocked);

		LevelData.levelData.levelBest[5].unlocked = true;
		LevelData.levelData.Save();
		byte[] save = File.ReadAllBytes(Path.Combine(dataPath, "sav.dat"));
		// Only the first half of the bytes is kept; for example, 200 bytes become the first 100.
		File.WriteAllBytes(Path.Combine(dataPath, "sav.dat"), save[..(save.Length / 2)]);
		Start();
		Assert.Equal("levelSelection", Engine.loadedScene);
		Assert.False(LevelData.levelData.levelBest[5].unlocked);
		LevelData.levelData.Save(); // the refused save was closed, so it can be written over
	}
}
