/*
 * Shop screen controller. While enabled it pauses the game, locks the UI and shows the goods list;
 * on disable it returns to the in-game UI and resumes. It tracks the player's soul through
 * PlayerManager's change event, counting the displayed number toward the new value over 1.75
 * seconds of unscaled time. The shopper NPC is looked up on every enable, inactive objects
 * included. ExitShop closes the screen and turns the shopper's shop and talk buttons back on.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Shop_UI : MonoBehaviour
{
    private bool started;
    [SerializeField] private UI ui;
    public ShopperNPC shopper;

    public GoodsWindow_UI goodsWindow_UI;
    public GoodsList_UI goodsList_UI;

    [Header("Game pause info")]
    public float gameTimeScale;


    [Header("Soul info")]
    [SerializeField] private TextMeshProUGUI soulAmountText;
    [SerializeField] private int lastTimeSoulAmount;
    private Coroutine soulAmountCoroutine;

    private void Awake()
    {
        ui = UI.instance;

        PlayerManager.instance.onSoulAmountChanged += UpdateSoulAmount;
    }

    private void OnEnable()
    {
        shopper = FindObjectOfType<ShopperNPC>(true);

        ui.Switch2(null);
        ui.UILock = true;
        ui.PauseGame();
        // Start does the first fill of the goods list, so this line only refills it on later
        // openings, once started is true.
        if (started) goodsList_UI.SetupGoodsList();

        UpdateSoulAmountStatic();
    }


    private void Start()
    {
        goodsList_UI.SetupGoodsList();
        started = true;

        UpdateSoulAmountStatic();
    }

    private void OnDisable()
    {
        if(ui != null && ui.gameObject != null)
        {
            ui.SwitchInGameUI();
            ui.UILock = false;
            ui.ContinueGame();
        }    
    }
    private void CloseShopUI() => gameObject.SetActive(false);

    public void ExitShop()
    {
        gameObject.SetActive(false);
        shopper.TurnOnShopButton();
        shopper.TurnOnTalkButton();
    }

    private void UpdateSoulAmountStatic() => soulAmountText.text = (lastTimeSoulAmount = PlayerManager.instance.soulAmount).ToString();

    private void UpdateSoulAmount()
    {
        if (!this.gameObject.activeInHierarchy) return;

        // A new change stops the running count, so two counts never write the text at once. The
        // new count starts from the previous target value.
        if (soulAmountCoroutine != null) StopCoroutine(soulAmountCoroutine);

        soulAmountCoroutine = StartCoroutine(SoulAmountChanged(PlayerManager.instance.soulAmount));
    }
    IEnumerator SoulAmountChanged(int _finalSoulAmount)
    {
        float currentSoulAmount = lastTimeSoulAmount;
        lastTimeSoulAmount = _finalSoulAmount;

        float duration = 1.75f;
        float elapsedTime = 0;


        while (elapsedTime < duration)
        {
            currentSoulAmount = Mathf.Lerp(currentSoulAmount, _finalSoulAmount, elapsedTime / duration);
            soulAmountText.text = Mathf.RoundToInt(currentSoulAmount).ToString();
            elapsedTime += Time.unscaledDeltaTime;
            yield return null;
        }

        soulAmountText.text = _finalSoulAmount.ToString();
    }
}
