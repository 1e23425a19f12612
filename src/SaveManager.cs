using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveManager : MonoBehaviour
{
    public static SaveManager instance;

    [SerializeField] private bool needEncryptData;

    private GameData gameData;

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);

        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    public bool GetNeedEncryptData() => needEncryptData;

    public void SetGameData(GameData _data) => gameData = _data;

    /// <summary>
    /// Every ISaveManager in the scene, active or not, writes into the game data, which then goes
    /// into its slot's file.
    /// </summary>
    public void SaveFile()
    {
        foreach (ISaveManager saveManager in FindAllSaveManagers()) saveManager.SaveData(ref gameData);

        gameData.lastPlayedTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

        new FileDataHandler(Application.persistentDataPath, gameData.saveFileName, needEncryptData).Save(gameData);
    }

    /// <summary>
    /// Hands the game data to the new scene and reports the load done to its loading screen.
    /// </summary>
    private void OnSceneLoaded(Scene _scene, LoadSceneMode _mode)
    {
        if (gameData == null) return;

        gameData.sceneName = _scene.name;

        foreach (ISaveManager saveManager in FindAllSaveManagers()) saveManager.LoadData(gameData);

        FindObjectOfType<FadeScreen_UI>().UpdateLoadingSlider(1);
    }

    private void OnApplicationQuit()
    {
        if (gameData != null) SaveFile();
    }

    private IEnumerable<ISaveManager> FindAllSaveManagers() => FindObjectsOfType<MonoBehaviour>(true).OfType<ISaveManager>();
}
