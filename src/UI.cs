/*
 * Gives the rest of the game one UI reached through UI.instance. It switches between the in-game
 * view and three menus, swaps the material stash with the craft window, pauses by time scale and
 * shows skill-unlock messages. Update reads C, K and B to open a menu, or to return to the in-game
 * view when that menu is already open, and reads T to flip the throw input flag.
 */
using TMPro;
using UnityEngine;

public class UI : MonoBehaviour
{
    public static UI instance;

    [Header("Menus")]
    [SerializeField] private GameObject inGameUI;
    [SerializeField] private GameObject characterUI;
    [SerializeField] private GameObject skillTreeUI;
    [SerializeField] private GameObject enemyCollectionUI;
    [SerializeField] private GameObject materialStashWindow;
    [SerializeField] private Options_UI optionsUI;

    public CraftWindow_UI craftWindow_UI;
    public EnemyCollectionWindow_UI enemyCollectionWindow_UI;
    public GameTips gameTips;
    public ItemToolTip_UI itemToolTip_UI;
    public MaterialToolTip_UI materialToolTip;
    public SkillTreeToolTip_UI skillTreeToolTip_UI;
    public StatToolTip_UI statToolTip_UI;

    [Header("Skill unlock message")]
    [SerializeField] private GameObject skillUnlockMessage;
    [SerializeField] private TextMeshProUGUI skillUnlockMessageText;
    [TextArea]
    [SerializeField] private string[] skillUnlockMessages;

    [Header("Input info")]
    public bool UILock;
    public bool UIInputLock;
    public bool throwModuleInput;

    private void Awake() => instance = this;

    private void Update()
    {
        // Either lock skips every key this frame, the T toggle included.
        if (UILock || UIInputLock) return;

        if (Input.GetKeyDown(KeyCode.C)) SwitchWithKey(characterUI);
        if (Input.GetKeyDown(KeyCode.K)) SwitchWithKey(skillTreeUI);
        if (Input.GetKeyDown(KeyCode.B)) SwitchWithKey(enemyCollectionUI);
        if (Input.GetKeyDown(KeyCode.T)) throwModuleInput = !throwModuleInput;
    }

    private void SwitchWithKey(GameObject _menu)
    {
        // Pressing a menu's key while it is open goes back to the in-game view, so C pressed twice
        // opens and then closes the character menu.
        if (_menu.activeSelf) SwitchInGameUI();
        else Switch2(_menu);
    }

    public void Switch2(GameObject _menu)
    {
        inGameUI.SetActive(false);
        characterUI.SetActive(false);
        skillTreeUI.SetActive(false);
        enemyCollectionUI.SetActive(false);

        // Switch2 closes the in-game view and all three menus first, so only the menu given stays
        // open. A null menu leaves everything closed, including the in-game view.
        if (_menu != null) _menu.SetActive(true);
    }

    public void SwitchInGameUI() => Switch2(inGameUI);

    public void SwitchBetweenMaterialAndCraft()
    {
        // Each call flips the pair. When the craft window is hidden, it is shown and the stash
        // hidden, and the next call reverses that.
        bool showCraftWindow = !craftWindow_UI.gameObject.activeSelf;

        materialStashWindow.SetActive(!showCraftWindow);
        craftWindow_UI.gameObject.SetActive(showCraftWindow);
    }

    /// <summary>
    /// A zero time scale stops scaled time, while waits in real time, such as the throw sounds,
    /// keep running.
    /// </summary>
    public void PauseGame() => Time.timeScale = 0;

    public void ContinueGame() => Time.timeScale = 1;

    public Options_UI GetOptionsUI() => optionsUI;

    /// <summary>
    /// 1: no prerequisite skill is unlocked; 2: a conflicting skill is unlocked; 3: not enough soul.
    /// </summary>
    public void TrunOnSkillUnlockMessage(int _messageIndex)
    {
        // Message numbers start at 1, so 1 reads the first entry. A value of 0 or one past the
        // array's length throws an IndexOutOfRangeException.
        skillUnlockMessageText.text = skillUnlockMessages[_messageIndex - 1];
        skillUnlockMessage.SetActive(true);
    }
}
