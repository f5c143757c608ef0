/*
 * Forwards quest rewards: one method adds the given XP, and the other asks the power-up handler
 * for a random power-up.
 */
using UnityEngine;

public class TutorialQuestRewards : MonoBehaviour
{
    [SerializeField]
    private XP_Script xpScript;
    [SerializeField]
    private PowerUps_Handler powerUps;

    public void XPReward(int xp)
    {
        xpScript.AddXP(xp);
    }

    public void powerUpsReward()
    {
        powerUps.AssignRandomPowerUp();
    }
}
