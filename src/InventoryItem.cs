/*
 * Pairs an item's data with a count, starting as a stack of one.
 */
using System;

[Serializable]
public class InventoryItem
{
    public ItemData data;
    public int stackSize;

    public InventoryItem(ItemData _data)
    {
        data = _data;
        stackSize = 1;
    }
}
