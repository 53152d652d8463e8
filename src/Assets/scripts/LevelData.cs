/*
 * Keeps one shared record of per-level bests, power-up counts and the ad setting across scene
 * loads, reading it from a binary save file on start and writing it back when it changes. Start
 * makes the first instance the shared one and destroys later copies, then loads. Load limits
 * deserialization to the save types through the binder, and Save copies the twelve level entries
 * into parallel arrays. The music and sound toggles come from PlayerPrefs instead of the save
 * file.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class LevelData : MonoBehaviour {
	public static LevelData levelData;

	public LevelBest[] levelBest;
	public int currentLevel;
	public int score;
	public int maxScore;
	public int timeLeftScore;
	public int movesLeftScore;
	public int movesUsedScore;
	public int timerScore;
	public int timeLeft;
	public int movesLeft;
	public int movesUsed;
	public bool success;

	public int setGearAmt;
	public int extraTimeAmt;
	public int extraMovesAmt;
	
	public bool setGear;
	public bool extraTimeUsed;
	public bool extraMovesUsed;
	
	public bool disableAds;

	public int enableBgm;
	public int enableSound;

	public string nextScene;

	public ArrayList combinedWords;

	void Awake() {
	}

	// Use this for initialization
	void Start () {
		// The first instance survives scene loads; a copy created by reloading the scene destroys
		// its own object.
		if (levelData == null) {
			DontDestroyOnLoad(this);
			levelData = this;
		} else if (levelData != this) {
			Destroy(this.gameObject);
		}

		combinedWords = new ArrayList();

		Load();
	}

	// Update is called once per frame
	void Update () {
	}

	public void Load() {
		GameSavedData data = null;
		if(File.Exists(Application.persistentDataPath + "/sav.dat")){
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new GameSavedDataBinder();
			FileStream file = File.Open(Application.persistentDataPath + "/sav.dat",FileMode.Open);
			try {
				data = (GameSavedData)bf.Deserialize(file);
			} catch (SerializationException) {	//a corrupt save, or one holding any other type, counts as none
			} finally {
				file.Close();
			}
		}
		if (data != null) {
			levelBest = new LevelBest[12];
			// Expects every saved array to hold at least twelve entries.
			for (int i=0;i<12;i++) {
				levelBest[i].score = data.score[i];	
				levelBest[i].maxScore = data.maxScore[i];	
				levelBest[i].timeLeft = data.timeLeft[i];	
				levelBest[i].movesUsed = data.movesUsed[i];
				levelBest[i].unlocking = data.unlocking[i];	
				levelBest[i].unlocked = data.unlocked[i];	
			}

			setGearAmt = data.setGearAmt;
			extraTimeAmt = data.extraTimeAmt;
			extraMovesAmt = data.extraMovesAmt;
			
			disableAds = data.disableAds;
		}
		else {	//if nothing found, initialize data
			// No file or an unreadable one leaves every best at zero with only the first level
			// unlocked.
			levelBest = new LevelBest[12];
			levelBest[0].unlocked = true;
		}

		// A default of 1 turns music and sound on when no preference is stored.
		enableBgm = PlayerPrefs.GetInt("enableBgm",1);
		enableSound = PlayerPrefs.GetInt ("enableSound",1);
	}

	public void Save() {
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create empties any existing save, so the whole state is written each time.
		FileStream file = File.Create (Application.persistentDataPath + "/sav.dat");
		GameSavedData data = new GameSavedData();

		data.score = new int[12];
		data.maxScore = new int[12];
		data.timeLeft = new int[12];
		data.movesUsed = new int[12];
		data.unlocking = new bool[12];
		data.unlocked = new bool[12];
		for (int i=0; i<12; i++) {
			data.score[i] = levelBest[i].score;	
			data.maxScore[i] = levelBest[i].maxScore;	
			data.timeLeft[i] = levelBest[i].timeLeft;
			data.movesUsed[i] = levelBest[i].movesUsed;
			data.unlocking[i] = levelBest[i].unlocking;
			data.unlocked[i] = levelBest[i].unlocked;
		}

		data.setGearAmt = setGearAmt;
		data.extraTimeAmt = extraTimeAmt;
		data.extraMovesAmt = extraMovesAmt;
		
		data.disableAds = disableAds;

		bf.Serialize(file,data);
		file.Close();
	}

	public void DisableAds() {
		// Skips the write when ads are already disabled.
		if (disableAds == false) {
			disableAds = true;
			Save();
		}
	}

	public int GetHighestUnlockedLevel() {
		// Scans downward so the first unlocked index found is the highest; with levels 0 to 3
		// unlocked it returns 3.
		for (int i=11; i>=0; i--) {
			if (levelBest[i].unlocked) {
				return i;
			}
		}
		return 0;
	}

	public void UnlockAllLevels() {
		for (int i = 0;i<12;i++) {
			levelBest[i].unlocked = true;
			levelBest[i].unlocking = false;
		}

		Save ();
	}
}

/// <summary>
/// The flat serializable form of the save, with one array slot per level index.
/// </summary>
[Serializable]
class GameSavedData {
	public int[] score;
	public int[] maxScore;
	public int[] timeLeft;
	public int[] movesUsed;
	public bool[] unlocking;
	public bool[] unlocked;

	public int setGearAmt;
	public int extraTimeAmt;
	public int extraMovesAmt;

	public bool disableAds;
}

sealed class GameSavedDataBinder : SerializationBinder {
	public override Type BindToType(string assemblyName, string typeName) {
		if (typeName == typeof(GameSavedData).FullName)
			return typeof(GameSavedData);
		if (typeName == typeof(int[]).FullName)
			return typeof(int[]);
		if (typeName == typeof(bool[]).FullName)
			return typeof(bool[]);
		// Any other type name fails here, and Load treats that failure as no save.
		throw new SerializationException("Unexpected type in save data: " + typeName);
	}
}
