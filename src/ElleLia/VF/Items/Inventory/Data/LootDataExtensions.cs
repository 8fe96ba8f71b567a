using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Logic;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Data
{
    /// <summary>
    /// Rolls loot entries into an inventory: each amount is rolled between its min and max, the
    /// additional amount added, then raised by the additional percentage (25 gives a quarter more)
    /// and rounded.
    /// </summary>
    public static class LootDataExtensions
    {
        public static void SetLoot(this LootData[] p_loot, IInventoryObjectManager p_inventory, bool p_sendEvent, float p_additionalLootAmount, float p_additionalLootPercentage)
        {
            var scene = p_inventory.Container.Scene;
            foreach (var loot in p_loot)
            {
                float rolled = Random.Range(loot.GetMinLootAmount(), loot.GetMaxLootAmount()) + p_additionalLootAmount;
                int amount = Mathf.RoundToInt(rolled * (1f + p_additionalLootPercentage / 100f));
                if (amount <= 0)
                    continue;
                Item item = loot.Item.ItemReference.ItemScheme.CreateEntityInstance(scene, 0, "", p_sendEvent);
                p_inventory.Add(new ItemStack(scene, item, amount));
            }
        }
    }
}
