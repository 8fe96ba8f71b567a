using System;
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Definition of an item kind; creates its item instances.
    /// </summary>
    [CreateAssetMenu(menuName = "Databases/Items/Item Scheme", fileName = "Item_Scheme")]
    public class ItemSchemeSO : DatabaseElementSO
    {
        [SerializeField]
        private ItemData _data;
        [SerializeField]
        private ItemCategorySO _category;

        public ItemData Data => _data;
        public virtual ItemCategorySO Category => _category;
        public override string ElementName => name;

        public Item CreateEntityInstance(ISceneContainer p_scene, int p_usedDurability = 0, string p_customName = "", bool p_sendEvent = true)
        {
            throw new NotImplementedException();
        }
    }
}
