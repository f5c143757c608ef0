/*
 * On any 2D trigger entry, this object is destroyed once the quest manager's first listed quest
 * exists and is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuestChecker : MonoBehaviour
{
    [SerializeField]
    private QuestManager questManager;

    public void CheckQuest()
    {
        // The Count test comes first, so an empty list is never indexed.
        if (questManager.quests.Count > 0 && questManager.quests[0].isActive)
        {
            Destroy(gameObject);
        }
        
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        CheckQuest();
    }
}
