using UnityEngine;

/// <summary>
/// One enemy kind's death count, read by EnemyChecker gates.
/// </summary>
public class EnemyId : MonoBehaviour
{
    public int enemyDeathCount;
}
