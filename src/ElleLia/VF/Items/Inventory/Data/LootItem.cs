using System;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Data
{
    /// <summary>
    /// The item a loot entry gives.
    /// </summary>
    [Serializable]
    public class LootItem
    {
        [SerializeField]
        private ItemReference _itemReference;

        public ItemReference ItemReference => _itemReference;
    }
}
