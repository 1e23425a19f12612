/*
 * Represents one save file on the main menu. At Start it builds a FileDataHandler for its file
 * name and shows either the saved time and scene or an empty-slot view. Clicking it hands the
 * slot's GameData to SaveManager, first creating and saving fresh data for an empty slot. It then
 * asks the main menu to start a new game or continue in the saved scene. The slot can also open
 * the main menu's delete confirmation for itself.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class SaveFileSlot : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private string fileName;

    private MainMenu_UI mainUI;
    private GameData gameData;

    private bool isNewGame;
    private FileDataHandler dataHandler;

    [Header("Has Data Text info")]
    [SerializeField] private GameObject hasDataShow;
    [SerializeField] private TextMeshProUGUI lastPlayerTime;
    [SerializeField] private TextMeshProUGUI lastSceneName;

    [Header("Not Has Data Text info")]
    [SerializeField] private GameObject notHasDataShow;




    private void Awake()
    {
        TextMeshProUGUI[] hasDataTexts = hasDataShow.GetComponentsInChildren<TextMeshProUGUI>();

        // Requires the has-data object to hold at least two TextMeshProUGUI children: the first
        // shows the time and the second the scene. These replace any Inspector values.
        lastPlayerTime = hasDataTexts[0];
        lastSceneName = hasDataTexts[1];
    }


    private void Start()
    {
        mainUI = GetComponentInParent<MainMenu_UI>();
        dataHandler = new FileDataHandler(Application.persistentDataPath, fileName, SaveManager.instance.GetNeedEncryptData());
        InitSaveFileSlot();
    }

    public void InitSaveFileSlot()
    {
        isNewGame = !dataHandler.IsGameDataExit();

        if (isNewGame)
        {
            hasDataShow.SetActive(false);
            notHasDataShow.SetActive(true);
        }
        else
        {
            gameData = dataHandler.Load();

            hasDataShow.SetActive(true);
            notHasDataShow.SetActive(false);

            lastPlayerTime.text = gameData.lastPlayedTime;
            lastSceneName.text = gameData.sceneName;
        }
    }
    public void WriteData2ReadFile()
    {
        if(isNewGame)
        {
            // A new game gets GameData holding the file name, the new-game flag and the menu's
            // initial scene. This data is written to disk before SaveManager takes it.
            gameData = new GameData();
            gameData.saveFileName = fileName;
            gameData.isNewGame = isNewGame;
            gameData.sceneName = mainUI.GetInitSceneName();

            dataHandler.Save(gameData);
        }

        
        SaveManager.instance.SetGameData(gameData);
        SaveManager.instance.SaveFile();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        WriteData2ReadFile();

        if (isNewGame) mainUI.NewGame();
        else mainUI.ContinueGame(gameData.sceneName);
    }


    public void ShowCheckDeleteWindow()
    {
        mainUI.checkDeleteWindow.SetFile2Delete(this);

        mainUI.checkDeleteWindow.gameObject.SetActive(true);

    }

    public string GetFileName() => fileName;
}
