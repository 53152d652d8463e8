/*
 * The yes/no buttons of the in-game purchase prompt. Yes spends an owned extra-moves or extra-time
 * item, refills moves to the maximum or time to two thirds of the maximum, and restarts the
 * countdown. With none owned, yes starts a purchase and refreshes the prompt if the store balance
 * is then positive. No clears billing and ends the round.
 */
using UnityEngine;
using Soomla.Store;

public class IngameYesNoBtn : MonoBehaviour
{
    public bool outOfMoves;
    public bool yesBtn;

    void OnMouseDown()
    {
        if (yesBtn)
        {
            //if item is available, use item (avoid double billing)
            if (outOfMoves && LevelData.levelData.extraMovesAmt > 0)
            {
                // Both the local count in LevelData and the store inventory balance drop by one,
                // and the used flag is set.
                LevelData.levelData.extraMovesUsed = true;
                LevelData.levelData.extraMovesAmt--;
                StoreInventory.TakeItem(StoreAssets.EXTRA_MOVES.ItemId, 1);
                IngameIAP.ingameIAP.animator.SetBool("showConfirmBtn", false);
                IngameIAP.ingameIAP.animator.SetBool("showToolbox", false);
                // Once moves are reset to the maximum, the ratio below is 1 whenever maxMovesLeft
                // is positive, so the warning lights are switched off.
                TimeScoreManager.tsm.movesLeft = TimeScoreManager.tsm.maxMovesLeft;
                TimeScoreManager.tsm.UpdateMovesLeft();
                IngameIAP.ingameIAP.textUpdate = false;
                
                //flashiness remains after refill?
                if(((float)TimeScoreManager.tsm.movesLeft / (float)TimeScoreManager.tsm.maxMovesLeft) > 0.2f)
                {
                    FlashinessContainer.fC.warningLights.SetBool("isActive", false);
                }
                
                TimeScoreManager.tsm.StartCountdown();
            }
            else if (!outOfMoves && LevelData.levelData.extraTimeAmt > 0)
            {
                LevelData.levelData.extraTimeUsed = true;
                LevelData.levelData.extraTimeAmt--;
                StoreInventory.TakeItem(StoreAssets.EXTRA_TIME.ItemId, 1);
                IngameIAP.ingameIAP.animator.SetBool("showConfirmBtn", false);
                IngameIAP.ingameIAP.animator.SetBool("showToolbox", false);
                // For example, maxTimeLeft 90 gives 2/3 × 90 = 60, a ratio of about 0.67, above
                // 0.2, so the lights go off. The int cast drops any fraction, so 100 gives 66.
                TimeScoreManager.tsm.timeLeft = (int)(2/3f * TimeScoreManager.tsm.maxTimeLeft);
                IngameIAP.ingameIAP.textUpdate = false;
                
                //flashiness remains after refill?
                if(((float)TimeScoreManager.tsm.timeLeft / (float)TimeScoreManager.tsm.maxTimeLeft) > 0.2f)
                {
                    FlashinessContainer.fC.warningLights.SetBool("isActive", false);
                }
                
                TimeScoreManager.tsm.StartCountdown();
            }
            else if (outOfMoves)
            {
                // The balance is checked right after BuyItem. If it is not yet positive, the
                // prompt stays as it is and nothing is refilled here.
                StoreInventory.BuyItem(StoreAssets.EXTRA_MOVES.ItemId);

                if (StoreInventory.GetItemBalance(StoreAssets.EXTRA_MOVES.ItemId) > 0)
                {
                    IngameIAP.ingameIAP.TogglePurchaseMoves();
                }
            }
            else
            {
                StoreInventory.BuyItem(StoreAssets.EXTRA_TIME.ItemId);

                if (StoreInventory.GetItemBalance(StoreAssets.EXTRA_TIME.ItemId) > 0)
                {
                    IngameIAP.ingameIAP.TogglePurchaseTime();
                }
            }
        }
        else
        {
            TimeScoreManager.tsm.billing = false;
            TimeScoreManager.tsm.HandleNextRound(false); //no purchase so then let fail please
            // The animator flags and textUpdate are cleared, so the prompt hides and IngameIAP
            // stops refreshing its description each step.
            IngameIAP.ingameIAP.animator.SetBool("showConfirmBtn", false);
            IngameIAP.ingameIAP.animator.SetBool("showToolbox", false);
            IngameIAP.ingameIAP.textUpdate = false;
        }
    }
}
