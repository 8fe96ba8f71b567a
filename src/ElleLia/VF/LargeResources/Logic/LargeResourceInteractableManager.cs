/*
 * Turns a world object into a large resource that the interaction system offers to pick up. Each
 * TryCreateInteraction creates and keeps a fresh interaction, and AssignToInteraction subscribes
 * to its start. When the interaction starts, the instigator's large-resource carrier takes this
 * resource and the interaction finishes at once.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.LargeResources.Data;
using UnityEngine;

namespace ElleLia.VF.LargeResources.Logic
{
    /// <summary>
    /// A large resource lying in the world that an interaction puts into the instigator's hands.
    /// </summary>
    public class LargeResourceInteractableManager : LogicManager<IObjectContainer>, ILargeResourceInteractableManager
    {
        private Interaction.Logic.Interaction _interaction;

        public LargeResourceInteractableManager(IObjectContainer p_container, LargeResourceTypeSO p_type) : base(p_container)
        {
            Type = p_type;
            // Fixed database ID of the carry interaction.
            InteractionDefinition = p_container.Scene.Project.Databases.GetElement<InteractionsDatabaseSO>(true).GetElementByID(458782u, true);
        }

        public LargeResourceTypeSO Type { get; }
        public string InteractableName => Type.Name;
        public InteractionDefinitionSO InteractionDefinition { get; }
        public bool CanBeSelected => true;
        public Transform DetectableTransform => Container.GameObject.transform;

        public event Action OnInteractableUpdate;

        public bool TryCreateInteraction(IInteractionObjectManager p_instigator, RaycastHit p_hitData, out Interaction.Logic.Interaction p_interaction)
        {
            // Always succeeds; each call replaces the stored interaction, so AssignToInteraction
            // and the start handler act on the latest one.
            _interaction = p_interaction = new Interaction.Logic.Interaction(p_instigator, this);
            return true;
        }

        public void AssignToInteraction()
        {
            _interaction.OnStartInteraction += InteractionStartedHandler;
        }

        private void InteractionStartedHandler()
        {
            // The carrier is looked up on the instigator, not on this object, and it takes the
            // resource before the interaction is finished.
            _interaction.Instigator.Container.GetElement<ILargeResourceObjectManager>(true).TakeResource(this);
            _interaction.FinishInteraction();
        }
    }
}
