/*
 * Coordinates several WordLevel puzzles. At start it may switch some of them to backwards reading.
 * Later it checks all of them together or appends their words to the shared LevelData list. Every
 * check goes through WordLevel.CheckWord, which also updates that level's highlights.
 */
using UnityEngine;

public class WordLevelManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (numOfBackwards > 0)
        {
            RandomizeBackwardLevels();
        }
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void AddAllWordsToLevelData()
    {
        // Walks from the last level to the first, so words are appended in reverse level order.
        for (int i = wordLevels.Length; i > 0; i--)
        {
            wordLevels[i - 1].AddWordToLevelData();
        }
    }

    public void AddAllRequestedWordsToLevelData()
    {
        for (int i = wordLevels.Length; i > 0; i--)
        {
            wordLevels[i - 1].AddRequestedWordToLevelData();
        }
    }

    public int GetSuccessfulWordCount()
    {
        int wordsSuccessful = 0;

        foreach (var item in wordLevels)
        {
            if (item.CheckWord())
            {
                wordsSuccessful++;
            }
        }

        return wordsSuccessful;
    }

    /// <summary>
    /// Only indices 0 to 2 are touched. Random.Range with ints excludes 3, giving 0, 1 or 2. For
    /// two flips the next level is also flipped, with 2 wrapping to 0, so a pick of 2 flips levels
    /// 2 and 0. Any count other than 2 or 3 flips one level.
    /// </summary>
    public void RandomizeBackwardLevels()
    {
        if (numOfBackwards == 3)
        {
            for (int i = 0; i < 3; i++)
            {
                wordLevels[i].backwards = true;
            }
        }
        else
        {
            int randNum = Random.Range(0, 3);

            wordLevels[randNum].backwards = true;

            if (numOfBackwards == 2)
            {
                if (randNum == 0 || randNum == 1)
                {
                    wordLevels[randNum + 1].backwards = true;
                }
                else
                {
                    wordLevels[0].backwards = true;
                }
            }
        }
    }

    public bool RecheckAllWords()
    {
        bool allWordsAreCorrect = true;

        // Every level is checked without stopping early, so each one refreshes its highlights.
        foreach(var wordLevel in wordLevels)
        {
            if (!wordLevel.CheckWord())
                allWordsAreCorrect = false;
        }

        // If any level fails, all highlights are cleared, correct levels included.
        if (!allWordsAreCorrect && highlightOnlyOnSuccess)
        {
            foreach (var item in wordLevels)
            {
                item.DisableAllHighlight();
            }
        }

        return allWordsAreCorrect;
    }

    public bool highlightOnlyOnSuccess;

    public WordLevel[] wordLevels;

    public int numOfBackwards; // The number of word levels with backwards flipped
}
