/*
 * Keeps an XP count that AddXP raises and DecreaseXP lowers by the amount given.
 */
using UnityEngine;

public class XP_Script : MonoBehaviour
{
    public int currentXP;

    public void AddXP(int amount)
    {
        currentXP += amount;
    }

    public void DecreaseXP(int amount)
    {
        currentXP -= amount;
    }
}
