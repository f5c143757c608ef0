/*
 * Moves the player sideways with A and D at speed units a second and jumps by moving it straight
 * up jumpHeight units when Space is pressed while grounded; freezing stops both, and Die reloads
 * the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Minotro_Player_Move : MonoBehaviour
{
    [System.Serializable]
    public class PlayerInfo
    {
        public float playerHealth;
        public int playerXP;
    }

    public bool isGrounded;
    public bool isFrozen;

    [SerializeField]
    private float speed = 5f;
    [SerializeField]
    private float jumpHeight = 2f;

    /// <summary>
    /// The health and XP that Health_Script and XP_Script hold now.
    /// </summary>
    public PlayerInfo info => new PlayerInfo
    {
        playerHealth = GetComponent<Health_Script>().currentHealth,
        playerXP = GetComponent<XP_Script>().currentXP
    };

    void Update()
    {
        if (isFrozen)
        {
            return;
        }

        // Holding both A and D cancels out to 0.
        float move = 0;
        if (Input.GetKey(KeyCode.A))
        {
            move -= 1;
        }
        if (Input.GetKey(KeyCode.D))
        {
            move += 1;
        }
        // At speed 5 and a 0.02 s frame, one held key moves the player 0.1 units.
        transform.position += new Vector3(move * speed * Time.deltaTime, 0, 0);

        if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
        {
            transform.position += new Vector3(0, jumpHeight, 0);
        }
    }

    /// <summary>
    /// Restarts the level by loading the active scene again.
    /// </summary>
    public void Die()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
