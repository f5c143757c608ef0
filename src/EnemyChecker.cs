/*
 * Destroys this object when any collider enters its 2D trigger and the referenced counter's
 * enemyDeathCount is at or above valueToGetTo.
 */
using UnityEngine;

public class EnemyChecker : MonoBehaviour
{
    [SerializeField]
    private int valueToGetTo;
    [SerializeField]
    private EnemyId id;

    public void CheckProgress(int deathToGetTo)
    {
        if (id.enemyDeathCount >= deathToGetTo)
        {
            Destroy(gameObject);
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        CheckProgress(valueToGetTo);
    }
}
