/*
 * Holds health from 0 to a maximum, filled in Awake; damage that reaches 0 calls Die on the same
 * object's Minotro_Player_Move.
 */
using UnityEngine;

public class Health_Script : MonoBehaviour
{
    [SerializeField]
    private float maxHealth = 100f;

    public float currentHealth;

    private void Awake()
    {
        currentHealth = maxHealth;
    }

    /// <summary>
    /// Health stays between 0 and full; at 0 the player dies.
    /// </summary>
    public void DecreaseHealth(int amount)
    {
        // For example, 20 health minus 30 clamps to 0.
        currentHealth = Mathf.Clamp(currentHealth - amount, 0, maxHealth);
        if (currentHealth == 0)
        {
            GetComponent<Minotro_Player_Move>().Die();
        }
    }

    public void AddHealth(float amount)
    {
        currentHealth = Mathf.Clamp(currentHealth + amount, 0, maxHealth);
    }
}
