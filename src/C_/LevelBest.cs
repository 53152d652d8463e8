/*
 * Best result for one level: score, time, moves, unlock state.
 */
using UnityEngine;

public struct LevelBest {
    public int score;
    public int maxScore;
    public int timeLeft;
    public int movesUsed;
    public bool unlocking;
    public bool unlocked;
}
