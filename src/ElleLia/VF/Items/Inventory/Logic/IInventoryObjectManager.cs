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
        bool Add(ItemStack p_stack);
        bool Add(Item p_item);
        void Remove(ItemSchemeSO p_scheme);
        bool HasItem(ItemSchemeSO p_scheme);
    }
}
