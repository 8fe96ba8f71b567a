using System;
using ElleLia.VF.Items.Inventory.Logic;

namespace ElleLia.VF.Items.Inventory.Data
{
    /// <summary>
    /// Rolls loot entries into an inventory.
    /// </summary>
    public static class LootDataExtensions
    {
        public static void SetLoot(this LootData[] p_loot, IInventoryObjectManager p_inventory, bool p_sendEvent, float p_additionalLootAmount, float p_additionalLootPercentage)
        {
            throw new NotImplementedException();
        }
    }
}
