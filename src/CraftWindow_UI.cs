/*
 * Shows one equipment recipe for crafting. SetupCraftWindow clears every material slot, fills one
 * slot per required material with its icon and an owned/needed count, then shows the item's icon,
 * name and descriptions. ClickCraftButton asks the inventory to craft the stored equipment and
 * shows a green success or red failure message. It then re-runs setup so the counts reflect any
 * spent materials. The remind message and the rest of the window are toggled as opposites.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CraftWindow_UI : MonoBehaviour
{
    /// <summary>
    /// Only stored and handed back to callers; nothing in this class reads it.
    /// </summary>
    EquipmentType equipmentType;

    [SerializeField] Image[] materialImage;
    [SerializeField] ScrollRect scrollRect;

    [SerializeField] TextMeshProUGUI itemName;
    [SerializeField] TextMeshProUGUI itemDescrition;
    [SerializeField] Image itemIcon;

    /// <summary>
    /// Set by SetupCraftWindow and read by ClickCraftButton, so setup must run before the craft
    /// button is used.
    /// </summary>
    ItemDataEquipment equipment;

    [SerializeField] GameObject remindMessage;
    [SerializeField] GameObject craftMessage;
    [TextArea]
    [SerializeField] string craftFailedMessage;
    [TextArea]
    [SerializeField] string craftSucceededMessage;

    /// <summary>
    /// Hides the previous craft result each time the window is reopened.
    /// </summary>
    private void OnEnable()
    {
        craftMessage.SetActive(false);
    }

    public void SetupCraftWindow(ItemDataEquipment _equipment)
    {
        TurnOffRemindMessage();

        // Every slot is first made transparent so slots past this recipe's material count stay
        // hidden; for example, a 2-material recipe leaves slot 2 onward clear.
        for (int i = 0; i < materialImage.Length; i++)
        {
            materialImage[i].color = Color.clear;
            materialImage[i].GetComponentInChildren<TextMeshProUGUI>().color = Color.clear;
        }

        for (int i = 0; i < _equipment.craftingMaterials.Count; i++)
        {
            materialImage[i].sprite = _equipment.craftingMaterials[i].data.icon;
            materialImage[i].color = Color.white;

            TextMeshProUGUI materialSlotText = materialImage[i].GetComponentInChildren<TextMeshProUGUI>();
            materialSlotText.color = Color.white;

            UpdateCraftWindow(_equipment, i, materialSlotText);
        }

        equipment = _equipment;
        itemIcon.sprite = _equipment.icon;
        itemName.text = _equipment.itemName;
        itemDescrition.text = _equipment.GetEffectDescription() + "\n" + _equipment.GetLiteraryDescription();

        // A value of 1 scrolls the description back to the top.
        scrollRect.verticalNormalizedPosition = 1;
    }

    /// <summary>
    /// The owned count defaults to 0 when the material is not in the stash, and it turns green once
    /// it reaches the required stack size; for example, 3 owned of 5 needed renders a red 3
    /// followed by /5.
    /// </summary>
    private void UpdateCraftWindow(ItemDataEquipment _equipment, int _i, TextMeshProUGUI _materialSlotText)
    {
        int materialsAmount = 0;
        if (Inventory.instance.materialStashDictionary.TryGetValue(_equipment.craftingMaterials[_i].data, out InventoryItem value))
            materialsAmount = value.stackSize;

        string materialsAmountText = "";
        if (materialsAmount >= _equipment.craftingMaterials[_i].stackSize)
            materialsAmountText = "<color=green>" + materialsAmount.ToString() + "</color>";
        else
            materialsAmountText = "<color=red>" + materialsAmount.ToString() + "</color>";

        _materialSlotText.text = materialsAmountText + "/" + _equipment.craftingMaterials[_i].stackSize.ToString();
    }

    /// <summary>
    /// Everything in the window except the remind message; these are hidden while the reminder is
    /// shown.
    /// </summary>
    [SerializeField] List<GameObject> craftingWindowOtherComponents;

    public void TurnOnRemindMessage()
    {
        remindMessage.gameObject.SetActive(true);

        foreach (GameObject component in craftingWindowOtherComponents)
        {
            component.gameObject.SetActive(false);
        }
    }

    public void TurnOffRemindMessage()
    {
        remindMessage.gameObject.SetActive(false);

        foreach (GameObject component in craftingWindowOtherComponents)
        {
            component.gameObject.SetActive(true);
        }
    }

    public void ClickCraftButton()
    {
        TextMeshProUGUI craftMessageText = craftMessage.GetComponentInChildren<TextMeshProUGUI>();
        if (Inventory.instance.CanCraft(equipment, equipment.craftingMaterials))
        {
            craftMessageText.text = craftSucceededMessage;
            craftMessageText.color = Color.green;
        }
        else
        {
            craftMessageText.text = craftFailedMessage;
            craftMessageText.color = Color.red;
        }

        craftMessage.SetActive(true);

        // Re-running setup refreshes the material counts after a craft and also hides the remind
        // message.
        SetupCraftWindow(equipment);
    }

    public void TurnOffCraftMessage()
    {
        craftMessage.SetActive(false);
    }

    public EquipmentType GetEquipmentType() => equipmentType;
    public void SetEquipmentType(EquipmentType equipmentType) => this.equipmentType = equipmentType;
}
