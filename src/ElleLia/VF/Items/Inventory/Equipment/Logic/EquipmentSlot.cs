/*
 * A slot keeps its definition for good; only this assembly can change the stack in it, and HasItem
 * stays true while a stack reference is set.
 */
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    /// <summary>
    /// One equipment slot and the stack in it.
    /// </summary>
    public class EquipmentSlot
    {
        public EquipmentSlot(EquipmentSlotDefinitionSO p_definition)
        {
            Definition = p_definition;
        }

        public EquipmentSlotDefinitionSO Definition { get; }
        public ItemStack ItemStack { get; internal set; }
        public bool HasItem => ItemStack != null;
    }
}
