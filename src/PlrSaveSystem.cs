/*
 * Writes one PlrData as indented JSON to playerData.json under Application.persistentDataPath,
 * replacing any earlier file.
 */
using System;
using System.IO;
using UnityEngine;

public class PlrSaveSystem : MonoBehaviour
{
    /// <summary>
    /// Health and XP are kept as strings.
    /// </summary>
    [Serializable]
    public class PlrData
    {
        public string plrHealth;
        public string plrXP;
    }

    private string filename = "playerData.json";

    public void SaveData(PlrData data)
    {
        string path = Path.Combine(Application.persistentDataPath, filename);
        File.WriteAllText(path, JsonUtility.ToJson(data, true));
    }
}
