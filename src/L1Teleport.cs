/*
 * When a collider tagged Player enters the trigger, level save data is erased and then the End
 * Cutscene scene is loaded.
 */
using UnityEngine;


public class L1Teleport : MonoBehaviour
{
    [SerializeField]
    private LvlSaveSystem lvlSaveSystem;

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            lvlSaveSystem.EraseData();
            UnityEngine.SceneManagement.SceneManager.LoadScene("End Cutscene");
        }
    }

        
    
}
