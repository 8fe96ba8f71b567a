/*
 * Interaction data for woodcutting, carrying a settable large-resource manager and cut flag. It
 * also caches the project's default animation action event, which is null when no animation
 * project manager is found.
 */
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Animator.Logic;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.LargeResources.Logic;

namespace ElleLia.VF.Extraction.Logic
{
    internal class WoodcuttingInteraction : Interaction.Logic.Interaction
    {
        public ILargeResourceObjectManager LargeResourceObjectManager { get; set; }

        public bool CutObject { get; set; }

        public AnimationEventDefinitionSO ActionEvent { get; }

        public WoodcuttingInteraction(IInteractionObjectManager p_instigator, IInteractableObjectManager p_interactable) : base(p_instigator, p_interactable)
        {
            ActionEvent = p_instigator.Container.Scene.Project.GetElement<IAnimationProjectManager>(false)?.DefaultActionEvent;
        }
    }
}
