using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Items.Data;

namespace ElleLia.VF.Items.Inventory.Logic
{
    /// <summary>
    /// Inventory of an object; adding fails when it is full.
    /// </summary>
    public interface IInventoryObjectManager : ILogicManager<IObjectContainer>
    {
        IReadOnlyList<ItemStack> Stacks { get; }

        bool Add(ItemStack p_stack);
        bool Add(Item p_item);
        void Remove(ItemSchemeSO p_scheme, int p_amount = 1);
        bool HasItem(ItemSchemeSO p_scheme);
    }
}
