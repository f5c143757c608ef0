using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PowerUps_Handler : MonoBehaviour
{
    public int powerUpCount;

    /// <summary>
    /// Each power-up's PU_UI, and at the same index the Image that it copies.
    /// </summary>
    [SerializeField]
    private List<PU_UI> powerUps = new List<PU_UI>();
    [SerializeField]
    private List<Image> powerUpImages = new List<Image>();

    /// <summary>
    /// Gives one random power-up not yet given and shows its icon; when all are given it gives nothing.
    /// </summary>
    public void AssignRandomPowerUp()
    {
        List<int> notGiven = new List<int>();
        for (int i = 0; i < powerUps.Count; i++)
        {
            if (!powerUps[i].isUsed)
            {
                notGiven.Add(i);
            }
        }
        if (notGiven.Count == 0)
        {
            return;
        }

        int index = notGiven[Random.Range(0, notGiven.Count)];
        powerUps[index].isUsed = true;
        Color color = powerUpImages[index].color;
        powerUpImages[index].color = new Color(color.r, color.g, color.b, 1);
        powerUpCount++;
    }
}
