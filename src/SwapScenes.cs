/*
 * On start, every PlayerPrefs key is deleted and a scene is loaded: the one named in the level
 * save if there is one, otherwise the inspector's sceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwapScenes : MonoBehaviour
{
    [SerializeField]
    private LvlSaveSystem levelSaveSystem;
    [SerializeField]
    private string sceneName;
    private void Start()
    {
        LvlSaveSystem.sceneData data = levelSaveSystem.LoadData();
        
        if (data != null && data.sceneName != null)
        {
            sceneName = data.sceneName;
        }
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(sceneName);
    }
}
