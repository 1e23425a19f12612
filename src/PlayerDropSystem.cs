/// <summary>
/// Drops an item one unit along the player's right direction instead of at its position.
/// </summary>
public class PlayerDropSystem : ItemDrop
{
    public void DropItemInfrontOfPlayer(ItemData _itemData) => DropItem(_itemData, transform.position + transform.right);
}
