/*
 * Shows the owned count of one toolbox item as a number followed by "x". It is set in Start and
 * refreshed every physics step, so purchases and use show up without reloading.
 */
using UnityEngine;

public class ToolboxAmount : MonoBehaviour
{
    public bool extraTime;
    public bool extraMoves;
    public bool setGear;

    // Use this for initialization
    void Start()
    {
        // The flags are checked in the order extraTime, extraMoves, setGear. If none is set, the
        // text is left unchanged.
        if (extraTime)
        {
            guiText.text = LevelData.levelData.extraTimeAmt.ToString() + "x";
        }
        else if (extraMoves)
        {
            guiText.text = LevelData.levelData.extraMovesAmt.ToString() + "x";
        }
        else if (setGear)
        {
            guiText.text = LevelData.levelData.setGearAmt.ToString() + "x";
        }
    }

    void FixedUpdate()
    {
        if (extraTime)
        {
            guiText.text = LevelData.levelData.extraTimeAmt.ToString() + "x";
        }
        else if (extraMoves)
        {
            guiText.text = LevelData.levelData.extraMovesAmt.ToString() + "x";
        }
        else if (setGear)
        {
            guiText.text = LevelData.levelData.setGearAmt.ToString() + "x";
        }
    }
}
