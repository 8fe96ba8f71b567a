/*
 * Keeps one EquipmentSlot per serialized definition and, when constructed, finds the hand among
 * them. EquipWithAnimation puts a stack into the hand: it first unequips whatever the hand holds,
 * then raises OnEquipped and plays the equip animation. The inventory calls the internal Unequip
 * when a stack runs out, which empties every slot holding that stack. Slots are matched to stacks
 * with ==, and an equipped stack still stays listed in the inventory.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Animator.Logic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    /// <summary>
    /// Equipment slots of the player, one per definition; one of them is the hand. An equipped
    /// stack stays in the inventory.
    /// </summary>
    public class EquipmentObjectManager : LogicManager<IObjectContainer>, IEquipmentPlayerManager
    {
        private readonly List<EquipmentSlot> _slots = new List<EquipmentSlot>();
        private readonly EquipmentSlot _hand;
        private readonly AnimationActionSO _equipAnimation;

        public event Action<EquipmentSlot> OnEquipped;
        public event Action<EquipmentSlot, Item> OnUnequipped;

        public EquipmentObjectManager(IObjectContainer p_container, EquipmentSlotDefinitionSO[] p_slotDefinitions, EquipmentSlotDefinitionSO p_handSlot, AnimationActionSO p_equipAnimation) : base(p_container)
        {
            foreach (var definition in p_slotDefinitions)
                _slots.Add(new EquipmentSlot(definition));
            // The hand is looked up among the slots just built, so its definition has to be in the
            // slot list, or _hand stays null.
            _hand = GetSlotByDefinition(p_handSlot);
            _equipAnimation = p_equipAnimation;
        }

        public EquipmentSlot GetSlotByDefinition(EquipmentSlotDefinitionSO p_definition)
        {
            // Returns the first slot with that definition, or null if there is none; with a
            // duplicated definition, the later slots are never returned.
            return _slots.Find(slot => slot.Definition == p_definition);
        }

        public Item GetItemInSlot(EquipmentSlotDefinitionSO p_definition)
        {
            // Null when no slot has that definition or when the slot is empty.
            return GetSlotByDefinition(p_definition)?.ItemStack?.Item;
        }

        public Item GetItemInHand()
        {
            return _hand.ItemStack?.Item;
        }

        public T GetItemInHand<T>() where T : Item
        {
            return GetItemInHand() as T;
        }

        public void EquipWithAnimation(ItemStack p_stack)
        {
            // Equipping the stack already in the hand does nothing: no events and no animation.
            if (_hand.ItemStack == p_stack)
                return;
            // The old stack goes through Unequip, which also clears any other slot holding it and
            // raises OnUnequipped before this OnEquipped.
            if (_hand.HasItem)
                Unequip(_hand.ItemStack);
            _hand.ItemStack = p_stack;
            OnEquipped?.Invoke(_hand);
            // If no animator manager is found, the stack is still equipped, just without the
            // animation.
            Container.GetElement<IAnimatorObjectManager>()?.Play(_equipAnimation);
        }

        // Empties the slots holding the stack, e.g. once the inventory has given it away.
        internal void Unequip(ItemStack p_stack)
        {
            // FindAll builds a separate list of matches, so clearing slots inside the loop leaves
            // it intact; a stack in several slots raises OnUnequipped once per slot.
            foreach (var slot in _slots.FindAll(p_slot => p_slot.ItemStack == p_stack))
            {
                slot.ItemStack = null;
                OnUnequipped?.Invoke(slot, p_stack.Item);
            }
        }
    }
}
