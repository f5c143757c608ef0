/*
 * Opens a chest puzzle by activating its UI object, then passing the XP range, gold flag, position
 * and name to StartGame.
 */
using UnityEngine;

public class PuzzleHandler : MonoBehaviour
{
    [SerializeField] private PuzzleScript puzzleScript;
    [SerializeField] private GameObject puzzleObject;

    public void ChestAttempt(int minXP, int maxXP, bool chestGold, Vector3Int chestPosition, string chestString)
    {
        puzzleObject.SetActive(true);
        puzzleScript.StartGame(minXP, maxXP, chestGold, chestPosition, chestString);
    }
}
