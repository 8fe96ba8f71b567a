/*
 * Gives access to an object's equipment slots by their definition and announces changes:
 * OnEquipped passes the slot just filled, and OnUnequipped passes the emptied slot with the item
 * it held.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    /// <summary>
    /// Equipment slots of an object.
    /// </summary>
    public interface IEquipmentObjectManager : ILogicManager<IObjectContainer>
    {
        event Action<EquipmentSlot> OnEquipped;
        event Action<EquipmentSlot, Item> OnUnequipped;

        EquipmentSlot GetSlotByDefinition(EquipmentSlotDefinitionSO p_definition);
        Item GetItemInSlot(EquipmentSlotDefinitionSO p_definition);
    }
}
