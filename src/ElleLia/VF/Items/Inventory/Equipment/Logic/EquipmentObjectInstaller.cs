using ElleLia.Core.Animator.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    /// <summary>
    /// Creates the player's equipment: its slots, which one is the hand, and the equip animation.
    /// </summary>
    public class EquipmentObjectInstaller : ObjectContainerInstaller
    {
        [SerializeField]
        private EquipmentSlotDefinitionSO[] _slotDefinitions = new EquipmentSlotDefinitionSO[0];
        [SerializeField]
        private EquipmentSlotDefinitionSO _handSlot;
        [SerializeField]
        private AnimationActionSO _equipAnimation;

        public override void Install()
        {
            new EquipmentObjectManager(Container, _slotDefinitions, _handSlot, _equipAnimation);
        }
    }
}
