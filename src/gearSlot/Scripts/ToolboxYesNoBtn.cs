/*
 * The pre-level toolbox prompt. Yes uses an owned set-gear item by flagging it in LevelData and
 * loading the current level, or starts a set-gear purchase when none are owned. No loads the level
 * without the item. Both paths that load the level clear the extra-moves and extra-time used flags
 * first.
 */
using UnityEngine;
using Soomla.Store;

public class ToolboxYesNoBtn : MonoBehaviour 
{
    public bool yesBtn;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnMouseDown()
    {
        if (yesBtn)
        {
            //if item is available, use item (avoid double billing)
            if (LevelData.levelData.setGearAmt > 0)
            {
                LevelData.levelData.setGear = true;
                // The used flags are reset before every level load, so values from an earlier
                // round do not carry into the next.
                LevelData.levelData.extraMovesUsed = false;
                LevelData.levelData.extraTimeUsed = false;
                LoadNextLevel();
            }
            else
            {
                StoreInventory.BuyItem(StoreAssets.SET_GEAR.ItemId);
            }
                
        }
        else
        {
            LevelData.levelData.setGear = false;
            LevelData.levelData.extraMovesUsed = false;
            LevelData.levelData.extraTimeUsed = false;
            LoadNextLevel();
        }
    }

    /// <summary>
    /// Maps currentLevel to its scene. Levels 0 to 11 load "gameplay" followed by the number, 1000
    /// loads the radio bonus scene, and any other value loads nothing.
    /// </summary>
    void LoadNextLevel()
    {
        if (LevelData.levelData.currentLevel == 0)
        {
            Application.LoadLevel("gameplay0");
        }
        else if (LevelData.levelData.currentLevel == 1)
        {
            Application.LoadLevel("gameplay1");
        }
        else if (LevelData.levelData.currentLevel == 2)
        {
            Application.LoadLevel("gameplay2");
        }
        else if (LevelData.levelData.currentLevel == 3)
        {
            Application.LoadLevel("gameplay3");
        }
        else if (LevelData.levelData.currentLevel == 4)
        {
            Application.LoadLevel("gameplay4");
        }
        else if (LevelData.levelData.currentLevel == 5)
        {
            Application.LoadLevel("gameplay5");
        }
        else if (LevelData.levelData.currentLevel == 6)
        {
            Application.LoadLevel("gameplay6");
        }
        else if (LevelData.levelData.currentLevel == 7)
        {
            Application.LoadLevel("gameplay7");
        }
        else if (LevelData.levelData.currentLevel == 8)
        {
            Application.LoadLevel("gameplay8");
        }
        else if (LevelData.levelData.currentLevel == 9)
        {
            Application.LoadLevel("gameplay9");
        }
        else if (LevelData.levelData.currentLevel == 10)
        {
            Application.LoadLevel("gameplay10");
        }
        else if (LevelData.levelData.currentLevel == 11)
        {
            Application.LoadLevel("gameplay11");
        }
        else if (LevelData.levelData.currentLevel == 1000)
        {
            Application.LoadLevel("gameplay_radioBonus");
        }
    }
}
