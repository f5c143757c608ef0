/*
 * Fills the two volume sliders from the sound save on load, creating a save with defaults if none
 * exists, and writes the slider values back on request. It also shows the cursor and switches
 * scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuHandler : MonoBehaviour
{
    [SerializeField]
    private Slider Musicslider;
    [SerializeField]
    private Slider SFXslider;
    [SerializeField]
    private SoundSaveHandler ssH;

    void Awake()
    {
        // When no save exists, both volumes default to 0.5, and the defaults are saved straight
        // away.
        if (ssH.checkIfPathExists())
        {
            ssH.LoadData();

            float tempSFX;
            // An unparsable string leaves 0, so that slider starts muted.
            float.TryParse(ssH.loadedPlayer.SFXSound, out tempSFX);
            float tempMusic;
            float.TryParse(ssH.loadedPlayer.musicSound, out tempMusic);

            Musicslider.value = tempMusic;
            SFXslider.value = tempSFX;
        }
        else
        {
            // SaveValues later writes through loadedPlayer, so it must be set on both branches.
            ssH.loadedPlayer = new SoundSaveHandler.PlayerData();
            ssH.loadedPlayer.SFXSound = "0.5";
            ssH.loadedPlayer.musicSound = "0.5";
            ssH.SaveData(ssH.loadedPlayer);

            Musicslider.value = 0.5f;
            SFXslider.value = 0.5f;
        }

        Cursor.visible = true;
        // Confined keeps the pointer inside the game window.
        Cursor.lockState = CursorLockMode.Confined;
    }

    public void TansferScene(string sceneName)
    {
        // All PlayerPrefs keys are wiped before every scene change.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(sceneName);
    }

    public void SaveValues()
    {
        // F2 rounds to two decimals, so 0.756 is stored as "0.76".
        string tempSFX = SFXslider.value.ToString("F2");
        string tempMusic = Musicslider.value.ToString("F2");
        ssH.loadedPlayer.SFXSound = tempSFX;
        ssH.loadedPlayer.musicSound = tempMusic;
        ssH.SaveData(ssH.loadedPlayer);
    }
}
