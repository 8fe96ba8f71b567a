using ElleLia.VF.Items.Data;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    /// <summary>
    /// The player's equipment, with its hand.
    /// </summary>
    public interface IEquipmentPlayerManager : IEquipmentObjectManager
    {
        Item GetItemInHand();
        T GetItemInHand<T>() where T : Item;
        void EquipWithAnimation(ItemStack p_stack);
    }
}
