/*
 * Holds the data of one extraction attempt: its equipment, tool, the instigator's position and
 * what their raycast hit, alongside the instigator and interactable passed to the base
 * interaction.
 */
using ElleLia.Core.Animator.Logic;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    public class ExtractInteraction : Interaction.Logic.Interaction
    {
        public readonly IEquipmentObjectManager InstigatorEq;
        public readonly IAnimatorObjectManager InstigatorAnimator;
        public readonly ToolItem Tool;
        public readonly Vector3 InstigatorPos;
        public readonly RaycastHit RaycastHit;

        /// <summary>
        /// Unlike the other fields, this one is mutable, so a manager can decide after construction
        /// whether the animation is skipped, as the collectable manager's check does while the
        /// instigator is carrying.
        /// </summary>
        public bool NeededSkipAnimation;

        public ExtractInteraction(IInteractionObjectManager p_instigator, IInteractableObjectManager p_interactable, IEquipmentObjectManager p_eq, ToolItem p_tool, Vector3 p_instigatorPos, RaycastHit p_raycastHit) : base(p_instigator, p_interactable)
        {
            InstigatorEq = p_eq;
            Tool = p_tool;
            InstigatorPos = p_instigatorPos;
            RaycastHit = p_raycastHit;

            InstigatorAnimator = p_instigator.Container.GetElement<IAnimatorObjectManager>(false);
        }
    }
}
