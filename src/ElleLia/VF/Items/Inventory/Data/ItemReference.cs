using System;
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Data
{
    /// <summary>
    /// Serialized reference to an item scheme.
    /// </summary>
    [Serializable]
    public class ItemReference
    {
        [SerializeField]
        private ItemSchemeSO _itemScheme;

        public ItemSchemeSO ItemScheme => _itemScheme;
    }
}
