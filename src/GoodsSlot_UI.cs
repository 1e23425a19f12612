/*
 * Lists one shop item with its icon, name and cost. Clicking it passes that item to the shop's
 * goods window for detailed display.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GoodsSlot_UI : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private Shop_UI shop_UI;
    [SerializeField] private ItemData itemData;

    [SerializeField] private Image goodsImage;
    [SerializeField] private TextMeshProUGUI goodsName;
    [SerializeField] private TextMeshProUGUI goodsCost;

    private void Start()
    {
        // Looked up among the parents at Start, replacing any value set in the Inspector.
        shop_UI = GetComponentInParent<Shop_UI>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        shop_UI.goodsWindow_UI.SetupGoodsWindow(itemData);
    }

    public void SetupGoodsSlot(ItemData _itemData)
    {
        // Null input leaves the slot's previous item and text unchanged.
        if (_itemData == null) return;

        itemData = _itemData;
        goodsImage.sprite = _itemData.icon;
        goodsName.text = _itemData.itemName;
        goodsCost.text = "Cost: " + _itemData.itemCost.ToString();
    }
}
