/*
 * A collider tagged Player loses 25 health on entering the spike trigger, then 5 more on every
 * physics step it stays inside.
 */
using UnityEngine;

public class Spike_Script : MonoBehaviour
{
    [SerializeField]
    private Health_Script health;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            health.DecreaseHealth(25);
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            health.DecreaseHealth(5);
        }
    }
}
