/*
 * Reads and writes two volume settings, held as strings, in soundData.json under the persistent
 * data path. SaveData overwrites the file with pretty-printed JSON. LoadData reads the file back,
 * stores the result in loadedPlayer and returns it, or logs an error and returns null when the
 * file is absent. checkIfPathExists lets a caller test for the file before loading.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class SoundSaveHandler : MonoBehaviour
{
    [Serializable]
    public class PlayerData
    {
        public string musicSound;
        public string SFXSound;
    }

    private string filename = "soundData.json";

    public PlayerData loadedPlayer;

    public bool checkIfPathExists()
    {
        string path = Path.Combine(Application.persistentDataPath, filename);
        if (File.Exists(path))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void SaveData(PlayerData data)
    {
        string path = Path.Combine(Application.persistentDataPath, filename);
        string json = JsonUtility.ToJson(data, true); // 'true' for pretty printing
        File.WriteAllText(path, json);
    }

    public PlayerData LoadData()
    {
        string path = Path.Combine(Application.persistentDataPath, filename);
        if (File.Exists(path))
        {
            string json = File.ReadAllText(path);
            loadedPlayer = JsonUtility.FromJson<PlayerData>(json);

            float parsedSFXSound = 0;
            float parsedMusicSound = 0;

            // Both strings are parsed with the invariant culture, so a decimal point is read the
            // same in any locale.
            float.TryParse(loadedPlayer.SFXSound, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedSFXSound);
            float.TryParse(loadedPlayer.musicSound, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedMusicSound);


            // A value that parses to nonzero is kept exactly as written, while an unparsable,
            // empty, missing or zero value becomes the text of 0f. For example, "0.75" stays
            // "0.75" and "abc" becomes "0".
            loadedPlayer.SFXSound = (parsedSFXSound != 0) ? loadedPlayer.SFXSound : parsedSFXSound.ToString();
            loadedPlayer.musicSound = (parsedMusicSound != 0) ? loadedPlayer.musicSound : parsedMusicSound.ToString();

            return loadedPlayer;
        }
        else
        {
            Debug.LogError("File not found: " + path);
            return null;
        }
    }
}
