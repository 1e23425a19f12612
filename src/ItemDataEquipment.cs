/*
 * Describes equipment whose stat modifiers are added to or taken from the player's stats, along
 * with the materials it is crafted from. AddModifiers and RemoveModifiers reach the player through
 * PlayerManager.instance, so that manager must have woken first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static EntityStats;

public enum EquipmentType
{
    Weapon,
    Armor,
    Amulet
}

public class ItemDataEquipment : ItemData
{
    [Serializable]
    public class StatModifier
    {
        public StatType statType;
        public int value;
    }

    public EquipmentType equipmentType;
    /// <summary>
    /// GetEffectDescription formats each value with "+0;-0", so 10 reads "+10" and -5 reads "-5".
    /// </summary>
    public List<StatModifier> modifiers = new List<StatModifier>();

    public List<InventoryItem> craftingMaterials = new List<InventoryItem>();

    /// <summary>
    /// One line per modifier, such as "+10 Damage".
    /// </summary>
    public string GetEffectDescription() => string.Join("\n", modifiers.Select(modifier => modifier.value.ToString("+0;-0") + " " + modifier.statType));

    public void AddModifiers()
    {
        foreach (StatModifier modifier in modifiers)
            PlayerManager.instance.player.playerStats.GetStat2Modify(modifier.statType).AddModifier(modifier.value);
    }

    /// <summary>
    /// Each modifier takes out only the first equal value from its stat. For example, two +5
    /// modifiers on one stat remove two entries.
    /// </summary>
    public void RemoveModifiers()
    {
        foreach (StatModifier modifier in modifiers)
            PlayerManager.instance.player.playerStats.GetStat2Modify(modifier.statType).RemoveModifier(modifier.value);
    }
}
