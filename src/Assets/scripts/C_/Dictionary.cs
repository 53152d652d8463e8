using UnityEngine;
using System.Collections.Generic;
using System.Linq;

// The word list that the WordLevels take their words from and check the rows against:
// uppercase words of 3 and 4 letters, one a line, in Resources/dictionary.txt.
public class Dictionary : MonoBehaviour {
	private string[] wordList;
	private HashSet<string> words;

	// Use this for initialization
	void Start () {
		TextAsset asset = Resources.Load("dictionary") as TextAsset;
		wordList = asset.text.Split(new char[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
		words = new HashSet<string>(wordList);
	}

	public string RequestWord(int length) {
		string[] candidates = wordList.Where(w => w.Length == length).ToArray();
		return candidates[Random.Range(0, candidates.Length)];
	}

	public bool CheckIfWordExists(string word) {
		return words.Contains(word);
	}
}
