using System;
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Data
{
    /// <summary>
    /// An item scheme and amount an inventory starts with.
    /// </summary>
    [Serializable]
    public class InventoryStartingItem
    {
        [SerializeField]
        private ItemSchemeSO _scheme;
        [SerializeField, Min(1)]
        private int _amount = 1;

        public ItemSchemeSO Scheme => _scheme;
        public int Amount => _amount;
    }
}
