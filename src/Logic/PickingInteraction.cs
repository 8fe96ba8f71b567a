/*
 * A picking interaction between an instigator and a pickable. It also keeps the instigator's
 * inventory, which receives the picked item stack once the interaction finishes.
 */
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Items.Inventory.Logic;

namespace ElleLia.VF.Extraction.Logic
{
    public class PickingInteraction : Interaction.Logic.Interaction
    {
        public IInventoryObjectManager InstigatorInventory;

        public PickingInteraction(IInteractionObjectManager p_instigator, IInventoryObjectManager p_instigatorInventory, IPickableObjectManager p_interactable) : base(p_instigator, p_interactable)
        {
            InstigatorInventory = p_instigatorInventory;
        }
    }
}
