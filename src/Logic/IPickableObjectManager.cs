/*
 * Contract for a pickable world object that is both interactable and savable. It exposes its item
 * scheme and amount and raises OnPicked with the picked stack.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Save.Logic;
using System;

namespace ElleLia.VF.Extraction.Logic
{
    public interface IPickableObjectManager : IInteractableObjectManager, ISavableObjectManager
    {
        ItemSchemeSO ItemScheme { get; }
        int Amount { get; }
        bool ForceDestroyAfterPickup { get; set; }

        event Action<IPickableObjectManager, ItemStack> OnPicked;

        void SetAmount(int p_amount);
    }
}
