/*
 * Runs one word puzzle made of letter slots. On start it asks the dictionary for a word as long as
 * all slots together and spreads its letters over the slots. The word is read in one of two ways:
 * from the two end slots with the double slots between them, or straight through the plain slots.
 * The backwards flag reverses that reading order. CheckWord rebuilds the current reading, switches
 * the slot highlight animators and records the last valid word. The AddTo methods append the
 * current or the requested word to the shared LevelData list.
 */
using UnityEngine;

public class WordLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The length counts every slot of both kinds, so SetWord can index requestedWord up to its
        // last letter; SetWord must run after this call because it reads requestedWord.
        requestedWord = dictionary.RequestWord(gearSlots.Length + gearDoubleSlots.Length);
        SetWord();
	}
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Reads the slots in the same order as CheckWord and SetWord and appends the result whether or
    /// not it is a valid word; combinedWord is overwritten along the way.
    /// </summary>
    public void AddWordToLevelData()
    {
        if (!backwards)
        {
            // With double slots, only gearSlots[0] and gearSlots[1] are read, as the first and
            // last letters around the middle ones.
            if (gearDoubleSlots.Length > 0)
            {
                combinedWord = string.Empty;

                combinedWord += gearSlots[0].letter;

                for (int i = 0; i < gearDoubleSlots.Length; i++)
                {
                    combinedWord += gearDoubleSlots[i].GetLetter();
                }

                combinedWord += gearSlots[1].letter;

                LevelData.levelData.combinedWords.Add(combinedWord);
            }
            else
            {
                combinedWord = string.Empty;

                for (int i = 0; i < gearSlots.Length; i++)
                {
                    combinedWord += gearSlots[i].letter;
                }

                LevelData.levelData.combinedWords.Add(combinedWord);
            }
        }
        else
        {
            // Backwards reading starts at gearSlots[1] and walks the double slots from last to
            // first, mirroring SetWord's backwards placement.
            if (gearDoubleSlots.Length > 0)
            {
                combinedWord = string.Empty;

                combinedWord += gearSlots[1].letter;

                for (int i = gearDoubleSlots.Length - 1; i >= 0; i--)
                {
                    combinedWord += gearDoubleSlots[i].GetLetter();
                }

                combinedWord += gearSlots[0].letter;

                LevelData.levelData.combinedWords.Add(combinedWord);
            }
            else
            {
                combinedWord = string.Empty;

                for (int i = gearSlots.Length - 1; i >= 0; i--)
                {
                    combinedWord += gearSlots[i].letter;
                }
                LevelData.levelData.combinedWords.Add(combinedWord);
            }
        }
    }

    public void AddRequestedWordToLevelData()
    {
        LevelData.levelData.combinedWords.Add(requestedWord);
    }

    public bool CheckWord()
    {
        if (gearDoubleSlots.Length > 0)
        {
            if (backwards)
            {
                combinedWord = string.Empty;

                combinedWord += gearSlots[1].letter;

                for (int i = gearDoubleSlots.Length - 1; i >= 0; i--)
                {
                    combinedWord += gearDoubleSlots[i].GetLetter();
                }

                combinedWord += gearSlots[0].letter;
            }
            else
            {
                combinedWord = string.Empty;

                combinedWord += gearSlots[0].letter;

                for (int i = 0; i < gearDoubleSlots.Length; i++)
                {
                    combinedWord += gearDoubleSlots[i].GetLetter();
                }

                combinedWord += gearSlots[1].letter;
            }

            // lastCombinedWord only changes on a match. A reading that differs from the last valid
            // word clears the highlights, while rechecking that same valid word leaves them lit.
            if (lastCombinedWord != combinedWord)
                DisableAllHighlight();

            // On a match every slot is lit; the flag is only written when it is currently false.
            if (dictionary.CheckIfWordExists(combinedWord))
            {
                foreach (var item in gearSlots)
                {
                    if (!item.highlightAnimator.GetBool("isEnabled"))
                        item.highlightAnimator.SetBool("isEnabled", true);
                }

                foreach (var item in gearDoubleSlots)
                {
                    if (!item.highlightAnimator.GetBool("isEnabled"))
                        item.highlightAnimator.SetBool("isEnabled", true);
                }

                lastCombinedWord = combinedWord;

                return true;
            }
        }
        else
        {
            if (backwards)
            {
                combinedWord = string.Empty;

                for (int i = gearSlots.Length - 1; i >= 0; i--)
                {
                    combinedWord += gearSlots[i].letter;
                }
            }
            else
            {
                combinedWord = string.Empty;

                for (int i = 0; i < gearSlots.Length; i++)
                {
                    combinedWord += gearSlots[i].letter;
                }
            }
                
            if (lastCombinedWord != combinedWord)
                DisableAllHighlight();

            if (dictionary.CheckIfWordExists(combinedWord))
            {
                foreach (var item in gearSlots)
                {
                    if (!item.highlightAnimator.GetBool("isEnabled"))
                        item.highlightAnimator.SetBool("isEnabled", true);
                }

                lastCombinedWord = combinedWord;

                return true;
            }
        }

        // A reading not found in the dictionary returns false and leaves lastCombinedWord
        // unchanged.
        return false;
    }

    public void DisableAllHighlight()
    {
        foreach (var item in gearSlots)
        {
            item.highlightAnimator.SetBool("isEnabled", false);
        }

        foreach (var item in gearDoubleSlots)
        {
            item.highlightAnimator.SetBool("isEnabled", false);
        }
    }

    /// <summary>
    /// Places requestedWord so that reading the slots in the current direction gives the word back.
    /// </summary>
    public void SetWord()
    {        
        if (!backwards)
        {
            if (gearDoubleSlots.Length > 0)
            {
                gearSlots[0].SetLetter(requestedWord[0]);

                for (int i = 0; i < gearDoubleSlots.Length; i++)
                {
                    gearDoubleSlots[i].SetLetter(requestedWord[i + 1]);
                }

                gearSlots[1].SetLetter(requestedWord[requestedWord.Length - 1]);
            }
            else
            {
                for (int i = 0; i < requestedWord.Length; i++)
                {
                    gearSlots[i].SetLetter(requestedWord[i]);
                }
            }
        }
        else
        {
            if (gearDoubleSlots.Length > 0)
            {
                gearSlots[1].SetLetter(requestedWord[0]);

                for (int i = gearDoubleSlots.Length - 1; i >= 0; i--)
                {
                    // Example: "CATS" with two double slots sets doubles[1] = word[4-1-2] = 'A'
                    // and doubles[0] = 'T'. Reading gearSlots[1], doubles[1], doubles[0],
                    // gearSlots[0] then yields C, A, T, S.
                    gearDoubleSlots[i].SetLetter(requestedWord[requestedWord.Length - i - 2]);
                }

                gearSlots[0].SetLetter(requestedWord[requestedWord.Length - 1]);
            }
            else
            {
                // Example: "DOG" over three slots sets gearSlots[2]='D', gearSlots[1]='O' and
                // gearSlots[0]='G', which reads back as DOG from the last slot down.
                for (int i = requestedWord.Length - 1; i >= 0; i--)
                {
                    gearSlots[i].SetLetter(
                        requestedWord[requestedWord.Length - i - 1]);
                }
            }
        }
    }

    /// <summary>
    /// Replaces each reference to oldGS in gearSlots with newGS so later reads use the new slot.
    /// gearDoubleSlots is not searched, and nothing changes if oldGS is absent.
    /// </summary>
    public void SwapSlot(GearSlot oldGS, GearSlot newGS)
    {
        for (int i = 0; i < gearSlots.Length; i++)
        {
            if (gearSlots[i] == oldGS)
            {
                gearSlots[i] = newGS;
            }
        }
    }

    /// <summary>
    /// Reverses the reading order used by SetWord, CheckWord and AddWordToLevelData.
    /// </summary>
    public bool backwards;
    public Dictionary dictionary;

    public GearSlot[] gearSlots;
    public GearDoubleSlot[] gearDoubleSlots;

    public string requestedWord;
    public string combinedWord;
    /// <summary>
    /// Last reading that matched the dictionary; CheckWord compares against it to decide when to
    /// clear highlights.
    /// </summary>
    public string lastCombinedWord;
}
