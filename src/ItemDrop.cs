using UnityEngine;

public class ItemDrop : MonoBehaviour
{
    public void DropItem(ItemData _itemData) => DropItem(_itemData, transform.position);

    /// <summary>
    /// Puts the item in the world as an object named after it.
    /// </summary>
    protected void DropItem(ItemData _itemData, Vector3 _position)
    {
        GameObject droppedItem = new GameObject(_itemData.itemName);
        droppedItem.transform.position = _position;
    }
}
