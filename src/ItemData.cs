/*
 * Holds the shared details of an item asset: whether it is a material or equipment, its name,
 * icon, cost and description text.
 */
using UnityEngine;

public enum ItemType
{
    Material,
    Equipment
}

public class ItemData : ScriptableObject
{
    public ItemType itemType;
    public string itemName;
    public Sprite icon;
    public int itemCost;

    [TextArea]
    public string itemDescription;

    public string GetLiteraryDescription() => itemDescription;
}
