using UnityEngine;

//Checks for contact for player.
public class Kill_Vol : MonoBehaviour
{
    [SerializeField]
    private Minotro_Player_Move plr;   //Allows to call Die on contact

    void OnTriggerEnter2D(Collider2D collision) //Checks for contact with player
    {
        if (collision.tag == "Player")
        {
            // Any collider tagged Player calls Die on the assigned plr.
            plr.Die();
        }
    }
}
