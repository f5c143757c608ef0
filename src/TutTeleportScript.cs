/*
 * When an object tagged Player enters the trigger, saves the player's health and XP as strings and
 * the next scene name, then loads the cutscene scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutTeleportScript : MonoBehaviour
{
    [SerializeField] private LvlSaveSystem lvlSaveSystem;
    [SerializeField] private PlrSaveSystem playerSave;
    [SerializeField] private Minotro_Player_Move plr;

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            LvlSaveSystem.sceneData dta = new LvlSaveSystem.sceneData();
            dta.sceneName = "L2 Cutscene";
            PlrSaveSystem.PlrData dta2 = new PlrSaveSystem.PlrData();
            dta2.plrHealth = plr.info.playerHealth.ToString();
            dta2.plrXP = plr.info.playerXP.ToString();
            // Both saves are called before LoadScene so the next scene can read them.
            playerSave.SaveData(dta2);
            lvlSaveSystem.SaveData(dta);
            SceneManager.LoadScene("L2 Cutscene");
        }
    }
}
