/*
 * Keeps the object's stacks in a list capped at the installer's slot count and fills it with the
 * starting items at construction. Add merges a stack into one of the same scheme and name, except
 * for ToolItem stacks; only a stack that cannot merge needs a free slot. Remove takes amounts from
 * the end of the list backwards, and it drops each stack that reaches zero and has the object's
 * EquipmentObjectManager unequip it.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Logic
{
    /// <summary>
    /// A limited number of slots, each holding one stack. Items of one scheme and name share a
    /// stack; tools, each with its own durability, take a slot each.
    /// </summary>
    public class InventoryObjectManager : LogicManager<IObjectContainer>, IInventoryObjectManager
    {
        private readonly int _slotsCount;
        private readonly List<ItemStack> _stacks = new List<ItemStack>();

        public InventoryObjectManager(IObjectContainer p_container, int p_slotsCount, InventoryStartingItem[] p_startingItems) : base(p_container)
        {
            _slotsCount = p_slotsCount;
            foreach (var startingItem in p_startingItems)
                Add(new ItemStack(p_container.Scene, startingItem.Scheme.CreateEntityInstance(p_container.Scene), startingItem.Amount));
        }

        public IReadOnlyList<ItemStack> Stacks => _stacks;

        public bool Add(ItemStack p_stack)
        {
            // Merging skips the slot limit, so a full inventory still accepts more of an item it
            // holds; e.g. adding 3 to a stack of 5 gives 8, and the passed stack object itself is
            // not kept.
            var sameStack = p_stack.Item is ToolItem ? null : _stacks.Find(stack =>
                stack.Item.Scheme == p_stack.Item.Scheme && stack.Item.Name == p_stack.Item.Name);
            if (sameStack != null)
            {
                sameStack.Amount += p_stack.Amount;
                return true;
            }
            if (_stacks.Count >= _slotsCount)
                return false;
            _stacks.Add(p_stack);
            return true;
        }

        public bool Add(Item p_item)
        {
            return Add(new ItemStack(p_item.Scene, p_item, 1));
        }

        public void Remove(ItemSchemeSO p_scheme, int p_amount = 1)
        {
            // Going backwards keeps indexes valid after RemoveAt; e.g. removing 7 from stacks of 5
            // and 4 of one scheme takes 4 from the last, then 3 from the first, leaving 2.
            for (int i = _stacks.Count - 1; i >= 0 && p_amount > 0; i--)
            {
                var stack = _stacks[i];
                if (stack.Item.Scheme != p_scheme)
                    continue;
                int taken = Mathf.Min(stack.Amount, p_amount);
                stack.Amount -= taken;
                p_amount -= taken;
                if (stack.Amount > 0)
                    continue;
                _stacks.RemoveAt(i);
                Container.GetElement<EquipmentObjectManager>()?.Unequip(stack);
            }
        }

        public bool HasItem(ItemSchemeSO p_scheme)
        {
            return _stacks.Exists(stack => stack.Item.Scheme == p_scheme);
        }
    }
}
