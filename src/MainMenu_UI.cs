/*
 * Starts a new game by loading the configured first scene, or continues by loading whatever scene
 * name the caller passes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu_UI : MonoBehaviour
{
    public CheckDeleteWindow_UI checkDeleteWindow;

    [SerializeField] private string initSceneName = "Whispering Meadows";

    public string GetInitSceneName() => initSceneName;

    public void NewGame() => SceneManager.LoadScene(initSceneName);

    public void ContinueGame(string _sceneName) => SceneManager.LoadScene(_sceneName);
}
