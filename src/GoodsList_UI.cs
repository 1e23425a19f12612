using System.Collections.Generic;
using UnityEngine;

public class GoodsList_UI : MonoBehaviour
{
    [SerializeField] private List<ItemData> goods = new List<ItemData>();

    /// <summary>
    /// Fills the goods slots in order, one item each.
    /// </summary>
    public void SetupGoodsList()
    {
        GoodsSlot_UI[] goodsSlots = GetComponentsInChildren<GoodsSlot_UI>(true);

        for (int i = 0; i < goodsSlots.Length && i < goods.Count; i++) goodsSlots[i].SetupGoodsSlot(goods[i]);
    }
}
