/*
 * Keeps the parent movement component's isGrounded flag in step with whether this trigger overlaps
 * objects tagged Ground.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    private Minotro_Player_Move playerMovement;

    private void Awake()
    {
        // Needs Minotro_Player_Move on this object or a parent.
        playerMovement = GetComponentInParent<Minotro_Player_Move>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Ground")
            playerMovement.isGrounded = true;
    }

    /// <summary>
    /// Setting the flag again each physics step restores it if another collider's exit cleared it
    /// while ground still overlaps.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Ground")
            playerMovement.isGrounded = true;
    }

    /// <summary>
    /// One ground collider leaving clears the flag, even if another is still touching.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Ground")
            playerMovement.isGrounded = false;
    }
}
