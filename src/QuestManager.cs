/*
 * Holds the list of quests and stores each one as a JSON file under the persistent data path,
 * named by quest ID. Awake replaces list entries with their saved copies, so quests set in the
 * inspector must already carry their IDs. Removing a quest completes it, writes it and then drops
 * it from the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestManager : MonoBehaviour
{
    public List<Quest> quests = new List<Quest>();

    private void Awake()
    {
        Load();
    }

    public void AddQuest(Quest newQuest)
    {
        quests.Add(newQuest);
    }
    public void RemoveQuest(Quest questToRemove)
    {
        foreach (Quest quest in quests)
        {
            if (quest == questToRemove)
            {
                quest.Complete();
                quest.Save(Application.persistentDataPath + "/Quests/questSave_" + quest.ID + ".json");
                // The return right after Remove ends the loop before the enumerator advances;
                // going on iterating a modified List would throw.
                quests.Remove(quest);
                return;
            }
        }
    }

    public bool isPlayingQuest()
    {

        foreach (Quest quest in quests)
        {
            if(quest.isActive == true)
            {
                return true;
            }
        }
        return false;
    }

    public void ProgressThroughQuest(Quest quest, int progressInt)
    {
        // The value is not clamped: a quest at 90 given 20 ends at 110.
        quest.percentComplete = quest.percentComplete + progressInt;
    }

    public void Save()
    {
        foreach (Quest quest in quests)
        {
            string filePath = Application.persistentDataPath + "/Quests/questSave_" + quest.ID + ".json";
            quest.Save(filePath);
        }
    }

    private void Load()
    {
        for (int i = 0; i < quests.Count; i++)
        {
            Quest loadedQuest = Quest.Load(quests[i].ID);
            if (loadedQuest != null)
            {
                // When no file exists, Quest.Load returns null and the inspector's quest stays in
                // place.
                quests[i] = loadedQuest;
            }
        }
    }

    /// <summary>
    /// Progress is written on quit; a completed quest is written as it is removed, since it leaves
    /// the list.
    /// </summary>
    private void OnApplicationQuit()
    {
        Save();
    }
} 
