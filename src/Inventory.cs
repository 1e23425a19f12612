using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public static Inventory instance;

    public Dictionary<EquipmentType, InventoryItem> equipmentDictionary = new Dictionary<EquipmentType, InventoryItem>();

    public List<InventoryItem> inventory = new List<InventoryItem>();
    public Dictionary<ItemData, InventoryItem> inventoryDictionary = new Dictionary<ItemData, InventoryItem>();

    public List<InventoryItem> materialStash = new List<InventoryItem>();
    public Dictionary<ItemData, InventoryItem> materialStashDictionary = new Dictionary<ItemData, InventoryItem>();

    [Header("Inventory UI")]
    [SerializeField] private Transform inventorySlotParent;
    [SerializeField] private Transform materialStashSlotParent;
    [SerializeField] private Transform equipmentSlotParent;

    private ItemSlot_UI[] inventoryItemSlots;
    private ItemSlot_UI[] materialStashSlots;
    private EquipmentSlot_UI[] equipmentSlots;

    private void Awake() => instance = this;

    private void Start()
    {
        inventoryItemSlots = inventorySlotParent.GetComponentsInChildren<ItemSlot_UI>(true);
        materialStashSlots = materialStashSlotParent.GetComponentsInChildren<ItemSlot_UI>(true);
        equipmentSlots = equipmentSlotParent.GetComponentsInChildren<EquipmentSlot_UI>(true);

        UpdateSlotUI();
    }

    public void AddEquipment2Inventory(ItemDataEquipment _item) => AddItem(_item, inventory, inventoryDictionary);

    public void AddMaterial2Inventroy(ItemData _item) => AddItem(_item, materialStash, materialStashDictionary);

    /// <summary>
    /// Takes one off the item's stack; the entry is gone when its stack reaches 0.
    /// </summary>
    public void RemoveItem(ItemData _item)
    {
        TakeItem(_item, 1, inventory, inventoryDictionary);
        TakeItem(_item, 1, materialStash, materialStashDictionary);

        UpdateSlotUI();
    }

    /// <summary>
    /// Moves the item out of the inventory into its slot type; the item that was there goes back.
    /// </summary>
    public void EquipItem(ItemDataEquipment _item)
    {
        if (equipmentDictionary.TryGetValue(_item.equipmentType, out InventoryItem oldEquipment))
            UnequipItem(oldEquipment.data as ItemDataEquipment);

        TakeItem(_item, 1, inventory, inventoryDictionary);
        equipmentDictionary.Add(_item.equipmentType, new InventoryItem(_item));
        _item.AddModifiers();

        UpdateSlotUI();
    }

    public void UnequipItem(ItemDataEquipment _item)
    {
        equipmentDictionary.Remove(_item.equipmentType);
        _item.RemoveModifiers();

        AddEquipment2Inventory(_item);
    }

    public int GetItemDataStackSize(ItemData _item)
    {
        if (inventoryDictionary.TryGetValue(_item, out InventoryItem value) || materialStashDictionary.TryGetValue(_item, out value))
            return value.stackSize;

        return 0;
    }

    /// <summary>
    /// Takes nothing when any material is short; else uses the materials up and adds the item.
    /// </summary>
    public bool CanCraft(ItemDataEquipment _item, List<InventoryItem> _materials)
    {
        foreach (InventoryItem material in _materials)
            if (GetItemDataStackSize(material.data) < material.stackSize) return false;

        foreach (InventoryItem material in _materials)
            TakeItem(material.data, material.stackSize, materialStash, materialStashDictionary);

        AddEquipment2Inventory(_item);
        return true;
    }

    private void AddItem(ItemData _item, List<InventoryItem> _items, Dictionary<ItemData, InventoryItem> _dictionary)
    {
        if (_dictionary.TryGetValue(_item, out InventoryItem value))
        {
            value.stackSize++;
        }
        else
        {
            InventoryItem newItem = new InventoryItem(_item);
            _items.Add(newItem);
            _dictionary.Add(_item, newItem);
        }

        UpdateSlotUI();
    }

    private void TakeItem(ItemData _item, int _amount, List<InventoryItem> _items, Dictionary<ItemData, InventoryItem> _dictionary)
    {
        if (!_dictionary.TryGetValue(_item, out InventoryItem value)) return;

        value.stackSize -= _amount;
        if (value.stackSize > 0) return;

        _items.Remove(value);
        _dictionary.Remove(_item);
    }

    /// <summary>
    /// Shows the items in slot order, the equipment by slot type, and the stats they change.
    /// </summary>
    private void UpdateSlotUI()
    {
        UpdateSlots(inventoryItemSlots, inventory);
        UpdateSlots(materialStashSlots, materialStash);

        foreach (EquipmentSlot_UI equipmentSlot in equipmentSlots)
        {
            if (equipmentDictionary.TryGetValue(equipmentSlot.slotType, out InventoryItem equipment)) equipmentSlot.UpdateSlot(equipment);
            else equipmentSlot.CleanUpSlot();
        }

        foreach (StatSlot_UI statSlot in FindObjectsOfType<StatSlot_UI>(true)) statSlot.UpdateStatValueUI();
    }

    private void UpdateSlots(ItemSlot_UI[] _slots, List<InventoryItem> _items)
    {
        for (int i = 0; i < _slots.Length; i++)
        {
            if (i < _items.Count) _slots[i].UpdateSlot(_items[i]);
            else _slots[i].CleanUpSlot();
        }
    }
}
