using System;
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Definition of an item kind; creates its item instances and, when asked, announces each one.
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

        public event Action<Item> OnInstanceCreated;

        public Item CreateEntityInstance(ISceneContainer p_scene, int p_usedDurability = 0, string p_customName = "", bool p_sendEvent = true)
        {
            var item = CreateItem(p_scene, p_usedDurability, p_customName);
            if (p_sendEvent)
                OnInstanceCreated?.Invoke(item);
            return item;
        }

        // Plain items have no durability: the used durability only reaches schemes whose items have one.
        protected virtual Item CreateItem(ISceneContainer p_scene, int p_usedDurability, string p_customName)
        {
            return new Item(this, p_scene, p_customName);
        }
    }
}
