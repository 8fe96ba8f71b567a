/*
 * Water source extraction that can either fill the player's waterskin or let the player drink on
 * the spot, chosen by the command index. OnCreateInteraction checks that the player is holding the
 * interaction and, for a fill, has a waterskin, then stores the choice in _playerWantsToFill.
 * OnDepositHit reads that flag later to swap the waterskin for dirty water, or to create and use a
 * dirty-water item directly. Depletion and regeneration also hide and show an optional water
 * visual. The player inventory is cached in EnableElement, so CanFillWaterskin is only valid after
 * the element is enabled.
 */
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Logic;
using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    public class WaterCollectableInteractableManager : ExtractionInteractableManager
    {
        #region Fields

        private readonly WaterExtractionGroupConfigSO _config;
        private readonly InteractionDefinitionSO _interactionDefinition;
        private readonly GameObject _waterGameObject;
        private IInventoryObjectManager _playerInventory;
        private bool _playerWantsToFill;

        #endregion

        #region Properties

        /// <summary>
        /// No tool animation is supplied, matching the skip-animation flag set on each interaction.
        /// </summary>
        protected override AnimationActionSO ToolAnimDefinition => null;

        internal bool CanFillWaterskin => _playerInventory.HasItem(_config.Waterskin);
        public override bool CanBeSelected => true;

        public override InteractionDefinitionSO InteractionDefinition => _interactionDefinition;

        #endregion

        #region Con/Destructor

        internal WaterCollectableInteractableManager(IObjectContainer p_container, WaterExtractionGroupConfigSO p_config, List<ExtractionStageObject> p_extractionObjects, GameObject p_waterGameObject)
            : base(p_container, p_config, p_extractionObjects)
        {
            _config = p_config;
            _waterGameObject = p_waterGameObject;
            _interactionDefinition = Container.Scene.Project.Databases.GetDatabaseElement<InteractionDefinitionSO>(458780u);
        }

        #endregion

        #region Public Methods

        public override void EnableElement()
        {
            base.EnableElement();

            _playerInventory = Container.Scene.Project.Player.GetElement<IInventoryObjectManager>();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the skip-animation flag before any check, so even rejected interactions carry it.
        /// It rejects when the instigator has no player interaction manager or isn't holding.
        /// Command index 1 means fill, and a fill is rejected without a waterskin. On success, the
        /// deposit switch is pointed at the instigator's game object.
        /// </summary>
        protected override bool OnCreateInteraction(IObjectContainer p_objectContainer, ExtractInteraction p_interaction)
        {
            _interaction.NeededSkipAnimation = true;
            var playerInteractionManager = p_interaction.Instigator.Container.GetElement<IInteractionPlayerManager>(false);
            if (playerInteractionManager == null || !playerInteractionManager.IsHolding)
            {
                return false;
            }

            _playerWantsToFill = playerInteractionManager.CommandIndex == 1;
            if (_playerWantsToFill && CanFillWaterskin == false)
            {
                return false;
            }

            Config.DepositSwitch.SetValue(_interaction.Instigator.Container.GameObject);

            return true;
        }


        /// <summary>
        /// The water visual is optional; both depletion and regeneration tolerate a null one.
        /// </summary>
        protected override void OnDepositDestroy()
        {
            base.OnDepositDestroy();

            if (_waterGameObject != null)
            {
                _waterGameObject.SetActive(false);
            }
        }

        protected override void OnDepositRegenerate()
        {
            base.OnDepositRegenerate();

            if (_waterGameObject != null)
            {
                _waterGameObject.SetActive(true);
            }
        }

        protected override void OnDepositHit()
        {
            base.OnDepositHit();

            // Fill path: one waterskin is removed and a dirty-water item is added. Drink path: a
            // dirty-water item is created and used on the player, and nothing happens if the
            // scheme doesn't produce a UsableItem.
            if (_playerWantsToFill)
            {
                var playerInventory = Container.Scene.Project.Player.GetElement<IInventoryObjectManager>();
                var dirtyWater = _config.DirtyWater.CreateEntityInstance(Container.Scene, 0, "", true);
                playerInventory.Remove(_config.Waterskin);
                playerInventory.Add(dirtyWater);
            }
            else
            {
                var dirtyWater = _config.DirtyWater.CreateEntityInstance(Container.Scene, 0, "", true) as UsableItem;
                dirtyWater?.Use(Container.Scene.Project.Player);
            }
        }

        #endregion
    }
}
