/*
 * Detail panel for the shop item picked in a goods slot: it shows the item's name, cost, icon,
 * description and how many the player holds, and it handles buying. SetupGoodsWindow must run
 * before BuyGoods or UpdateGoodsWindow, because both read the stored item. Buying first checks
 * through PlayerManager whether the player has enough soul. On success the item goes to the
 * Inventory, or, at 99 or more held, the shopper drops it instead, and a green or red result
 * message appears. A remind message can replace the panel's other components and be turned off
 * again.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static EquipmentSO;

public class GoodsWindow_UI : MonoBehaviour
{
    private ItemData itemData;
    [SerializeField] private Shop_UI shop_UI;
    [SerializeField] private TextMeshProUGUI goodsName;
    [SerializeField] private TextMeshProUGUI goodsCost;
    [SerializeField] private TextMeshProUGUI playerCurrentStack;
    [SerializeField] private Image goodsImage;
    [SerializeField] private TextMeshProUGUI goodsDescription;
    /// <summary>
    /// Everything here is hidden while the remind message shows and is shown again when the message
    /// is hidden.
    /// </summary>
    [SerializeField] private List<GameObject> goodsWindowOtherComponents;

    [SerializeField] private GameObject remindMessage;
    [SerializeField] private GameObject buyMessage;
    [TextArea]
    [SerializeField] private string buyFailedMessage;
    [TextArea]
    [SerializeField] private string buySucceededMessage;

    public ItemType itemType;
    public EquipmentType equipmentType;


    private void Awake()
    {
        shop_UI = GetComponentInParent<Shop_UI>();
    }

    private void Start()
    {
        buyMessage.SetActive(false);
    }

    public void SetupGoodsWindow(ItemData _itemData)
    {
        // Opening a new item always clears any remind message, so the details are visible.
        TurnOffRemindMessage();

        itemData = _itemData;
        goodsName.text = _itemData.itemName;
        goodsCost.text = "Cost: " + _itemData.itemCost.ToString();
        playerCurrentStack.text = Inventory.instance.GetItemDataStackSize(itemData).ToString();
        goodsImage.sprite = _itemData.icon;
        goodsDescription.text = _itemData.GetLiteraryDescription();
    }

    public void UpdateGoodsWindow() => playerCurrentStack.text = Inventory.instance.GetItemDataStackSize(itemData).ToString();

    public void TurnOnRemindMessage()
    {
        remindMessage.gameObject.SetActive(true);

        foreach (GameObject go in goodsWindowOtherComponents)
        {
            go.gameObject.SetActive(false);
        }
    }
    public void TurnOffRemindMessage()
    {
        remindMessage.gameObject.SetActive(false);

        foreach (GameObject go in goodsWindowOtherComponents)
        {
            go.gameObject.SetActive(true);
        }
    }
    public void BuyGoods()
    {
        TextMeshProUGUI message = buyMessage.GetComponentInChildren<TextMeshProUGUI>();

        if (PlayerManager.instance.HaveEnoughSoul(itemData.itemCost))
        {
            // At 99 or more held, the bought item is dropped into the world by the shopper instead
            // of being added to the inventory, with a throw sound.
            if (Inventory.instance.GetItemDataStackSize(itemData) >= 99)
            {
                shop_UI.shopper.itemDrop.DropItem(itemData);
                shop_UI.shopper.StartCoroutine(shop_UI.shopper.Wait2PlayThrowSound());
            }
            else
            {
                if (itemData.itemType == ItemType.Material) Inventory.instance.AddMaterial2Inventroy(itemData);
                else if (itemData.itemType == ItemType.Equipment) Inventory.instance.AddEquipment2Inventory(itemData as ItemDataEquipment);
            }

            message.text = buySucceededMessage;
            message.color = Color.green;
        }
        else
        {
            message.text = buyFailedMessage;
            message.color = Color.red; 
        }

        // The held count is refreshed after either outcome, so a successful add shows the new
        // stack size.
        UpdateGoodsWindow();

        buyMessage.SetActive(true);
    }

    public void TurnOffBuyMessage() => buyMessage.SetActive(false);
}
