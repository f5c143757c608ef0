/*
 * Saves, loads and erases one scene name as indented JSON in levelData.json under
 * Application.persistentDataPath, building the path anew on each call and reading or writing the
 * whole file.
 */
using System;
using System.IO;
using UnityEngine;

public class LvlSaveSystem : MonoBehaviour
{
    [Serializable]
    public class sceneData
    {
        public string sceneName;
    }

    private string filename = "levelData.json";

    public void SaveData(sceneData data)
    {
        string path = Path.Combine(Application.persistentDataPath, filename);
        File.WriteAllText(path, JsonUtility.ToJson(data, true));
    }

    /// <summary>
    /// Returns null when there is no save.
    /// </summary>
    public sceneData LoadData()
    {
        string path = Path.Combine(Application.persistentDataPath, filename);
        if (File.Exists(path))
        {
            return JsonUtility.FromJson<sceneData>(File.ReadAllText(path));
        }
        return null;
    }

    public void EraseData()
    {
        // File.Delete doesn't throw when the file is missing, so erasing with no save present is
        // fine.
        File.Delete(Path.Combine(Application.persistentDataPath, filename));
    }
}
