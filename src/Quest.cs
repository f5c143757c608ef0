using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class Quest
{
    [Header("Quest Info")]
    public int ID;
    public string title;
    public string long_description;
    public string short_description;
    public int XP_Reward;
    public string QuestGiver;

    [Header("Quest Details")]
    public int percentComplete;
    public bool isComplete;
    public bool isActive;


    [Header("Quest Functions")]
    public UnityEvent OnCompletion;
    public UnityEvent onFailure;

    /// <summary>
    /// isActive is cleared before listeners run, so handlers already see the quest as finished.
    /// </summary>
    public void Complete()
    {
        isActive = false;
        isComplete = true;
        OnCompletion.Invoke();
    }

    /// <summary>
    /// Only listeners react; isActive and isComplete are left unchanged.
    /// </summary>
    public void Fail()
    {
        onFailure.Invoke();
    }


    /// <summary>
    /// The caller gives the full path, and Load only finds files named
    /// persistentDataPath/Quests/questSave_&lt;ID&gt;.json.
    /// </summary>
    public void Save(string filePath)
    {
        // Check if the directory exists, and create it if it doesn't
        if (!System.IO.Directory.Exists(Application.persistentDataPath + "Quests"))
        {
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Quests");
        }

        // Serialize the quest data to JSON
        string json = JsonUtility.ToJson(this, true);

        // Save the JSON to the file
        System.IO.File.WriteAllText(filePath, json);
    }

    /// <summary>
    /// Logs an error and returns null when no save file exists for this ID, so callers must check
    /// for null.
    /// </summary>
    public static Quest Load(int questId)
    {
        // Construct the file path using persistentDataPath and questId
        string filePath = Application.persistentDataPath + "/Quests/questSave_" + questId + ".json";

        // Check if the file exists
        if (System.IO.File.Exists(filePath))
        {
            // Read the JSON from the file
            string json = System.IO.File.ReadAllText(filePath);

            // Deserialize JSON to Quest object
            return JsonUtility.FromJson<Quest>(json);
        }
        else
        {
            Debug.LogError("No save file found for quest ID " + questId);
            return null;
        }
    }

}
