/*
 * Entering the trigger offers questToGive through the UI manager and shows the cursor, confined to
 * the window. Leaving hides the offer, hides the cursor and locks it again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuestGiver : MonoBehaviour
{
    public Quest questToGive;
    [SerializeField]
    private QuestUIManager quiManager;

    public void OnTriggerEnter2D(Collider2D collision)
    {
        quiManager.GiveQuest(questToGive);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.Confined;
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        quiManager.RemoveUI();
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}
