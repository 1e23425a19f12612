using UnityEngine;

public class EntityStats : MonoBehaviour
{
    public enum StatType
    {
        Damage,
        MaxHealth,
        Defense,
        MagicResistance,
        CriticalChance,
        CriticalPower,
        ElementalMastery
    }

    public Stat damage = new Stat();
    public Stat maxHealth = new Stat();
    public Stat defense = new Stat();
    public Stat magicResistance = new Stat();
    public Stat criticalChance = new Stat();
    public Stat criticalPower = new Stat();
    public Stat elementalMastery = new Stat();

    public Stat GetStat2Modify(StatType _statType) => _statType switch
    {
        StatType.Damage => damage,
        StatType.MaxHealth => maxHealth,
        StatType.Defense => defense,
        StatType.MagicResistance => magicResistance,
        StatType.CriticalChance => criticalChance,
        StatType.CriticalPower => criticalPower,
        _ => elementalMastery
    };
}
