/*
 * Any 2D trigger entry ends the UI manager's current quest and destroys this object.
 */
using UnityEngine;

public class QuestCompleter : MonoBehaviour
{
    [SerializeField]
    private QuestUIManager quiManager;

    public void OnTriggerEnter2D(Collider2D collision)
    {
        quiManager.endQuest();
        Destroy(this.gameObject);
    }
}
