using System;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Data
{
    /// <summary>
    /// One loot entry: an item and the range of its amount.
    /// </summary>
    [Serializable]
    public class LootData
    {
        [SerializeField]
        private LootItem _item;
        [SerializeField, Min(0)]
        private float _minAmount = 1f;
        [SerializeField, Min(0)]
        private float _maxAmount = 1f;

        public LootItem Item => _item;

        public float GetMinLootAmount()
        {
            return _minAmount;
        }

        public float GetMaxLootAmount()
        {
            return _maxAmount;
        }
    }
}
