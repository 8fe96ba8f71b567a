/*
 * Builds and configures the extraction manager for collectable objects. The installer passes its
 * container, serialized group config and stage objects into the manager. When constructed, the
 * manager fetches its interaction definition from the project's interactions database. It plays
 * its interaction as a one-shot, takes its tool animation from the scene manager's config and its
 * display name from the config type. Before an extraction interaction is created, it checks the
 * instigator's large-resource carrying state against its interaction holding state.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Animator.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.LargeResources.Logic;
using UnityEngine;
using Zenject;
using IInteractionPlayerManager = ElleLia.VF.Interaction.Logic.IInteractionPlayerManager;

namespace ElleLia.VF.Extraction.Logic
{
    public class CollectableInteractableInstaller : ExtractionInteractableInstaller<CollectableInteractableManager, ExtractionGroupConfigSO>
    {
        protected override CollectableInteractableManager CreateManager()
        {
            return new CollectableInteractableManager(Container, Config, StagesObjects);
        }
    }

    public class CollectableInteractableManager : ExtractionInteractableManager
    {
        public override string InteractableName => Config.Type.Name;
        public override InteractionDefinitionSO InteractionDefinition { get; } 
        protected override PlaySetMode InteractionPlayMode => PlaySetMode.OneShot;
        protected override ElleLia.Core.Animator.Data.AnimationActionSO ToolAnimDefinition => _sceneManager.Config.CollectAnimationDefinition;

        public CollectableInteractableManager(IObjectContainer p_container,
                                              ExtractionGroupConfigSO p_config,
                                              List<ExtractionStageObject> p_extractionObjects) : base(p_container, p_config, p_extractionObjects)
        {
            var interactions = Container.Scene.Project.Databases.GetElement<InteractionsDatabaseSO>();
            InteractionDefinition = interactions.GetElementByID(458759u);
        }
        
        /// <summary>
        /// The interaction is allowed when the instigator lacks either lookup. Otherwise it is
        /// allowed only when carrying and holding agree: carrying with IsHolding true gives true,
        /// carrying with IsHolding false gives false, and not carrying with IsHolding false gives
        /// true.
        /// </summary>
        protected override bool OnCreateInteraction(IObjectContainer p_objectContainer, ExtractInteraction p_interaction)
        {
            var resourceObjManager = p_objectContainer.GetElement<ILargeResourceObjectManager>(false);
            
            if (resourceObjManager == null)
                return true;
            
            // The skip flag is set before the holding check, so it is updated even when the
            // interaction is then refused.
            _interaction.NeededSkipAnimation = resourceObjManager.IsCarrying;
            
            var interactionManager = p_objectContainer.GetElement<IInteractionPlayerManager>(false);
            
            if (interactionManager == null)
                return true;
            
            if (resourceObjManager.IsCarrying)
                return interactionManager.IsHolding;

            return !interactionManager.IsHolding;
        }
    }
}
