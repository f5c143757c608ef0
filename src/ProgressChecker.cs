/*
 * Destroys this object when any collider enters its 2D trigger and the power-up handler's
 * powerUpCount is at or above valueToGetTo.
 */
using UnityEngine;

public class ProgressChecker : MonoBehaviour
{
    [SerializeField]
    private int valueToGetTo;
    [SerializeField]
    private PowerUps_Handler powerUps;

    public void CheckProgress(int powerUpsToGetTo)
    {
        if (powerUps.powerUpCount >= powerUpsToGetTo)
        {
            Destroy(gameObject);
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        CheckProgress(valueToGetTo);
    }
}
