/*
 * The extraction manager for a stump spawned when a tree is felled. It takes a fixed interaction
 * definition from the interactions database and sets the inherited save flag. When depleted, it
 * destroys its whole game object.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Interaction.Data;
using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    public class StumpInteractableManager : ExtractionInteractableManager
    {
        #region Properties

        public override InteractionDefinitionSO InteractionDefinition { get; }

        #endregion

        #region Con/Destructors

        public StumpInteractableManager(IObjectContainer p_container, ExtractionGroupConfigSO p_config, List<ExtractionStageObject> p_extractionObjects)
            : base(p_container, p_config, p_extractionObjects)
        {
            var database = Container.Scene.Project.Databases.GetElement<InteractionsDatabaseSO>();
            InteractionDefinition = database.GetElementByID(458756u);

            _needToBeSave = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Depletion removes the stump entirely; TreeInteractableManager listens to this stump's
        /// OnExtract and destroys the tree object at the same moment.
        /// </summary>
        protected override void OnDepositDestroy()
        {
            Destroy(Container.GameObject);
        }

        /// <summary>
        /// An interaction is only created when the interacting object is not carrying a large
        /// resource.
        /// </summary>
        protected override bool OnCreateInteraction(IObjectContainer p_objectContainer, ExtractInteraction p_interaction)
        {
            var largeObjectManager = p_objectContainer.GetElement<VF.LargeResources.Logic.ILargeResourceObjectManager>();
            return !largeObjectManager.IsCarrying;
        }

        #endregion
    }
}
