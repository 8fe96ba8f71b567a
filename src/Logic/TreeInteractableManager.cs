/*
 * Extraction manager for a tree that, when depleted, spawns a stump and a physics-driven fallen
 * tree at the tree's position, rotation and scale. It keeps the spawned stump's manager and
 * subscribes to its OnExtract, so extracting the stump destroys the tree's own object.
 * Regeneration is allowed through OnCanRegenerate only while that stump still exists. When
 * regeneration happens, the stump is destroyed. The interaction definition is a fixed ID looked up
 * in the interactions database, and creating an interaction requires the interactor not to be
 * carrying a large resource.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Interaction.Data;
using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    public class TreeInteractableManager : ExtractionInteractableManager
    {
        #region Properties

        public override InteractionDefinitionSO InteractionDefinition { get; }
        private readonly TreeExtractionGroupConfigSO _config;
        private StumpInteractableManager _stumpManager;

        #endregion

        #region Con/Destructors

        public TreeInteractableManager(IObjectContainer p_container, TreeExtractionGroupConfigSO p_config, List<ExtractionStageObject> p_extractionObjects)
            : base(p_container, p_config, p_extractionObjects)
        {
            _config = p_config;
            var database = Container.Scene.Project.Databases.GetElement<InteractionsDatabaseSO>();
            InteractionDefinition = database.GetElementByID(458757u);
            // Registering here ties every regeneration check to the stump state that CreateStump
            // sets up.
            OnCanRegenerate += CanRegenerate;
        }

        #endregion

        #region Private Methods

        protected override void OnDepositDestroy()
        {
            CreateStump();
            CreateFallenTree();
        }

        protected override void OnDepositRegenerate()
        {
            if (_stumpManager != null)
            {
                Destroy(_stumpManager.Container.GameObject);
            }
        }

        protected override bool OnCreateInteraction(IObjectContainer p_objectContainer, ExtractInteraction p_interaction)
        {
            var largeObjectManager = p_objectContainer.GetElement<VF.LargeResources.Logic.ILargeResourceObjectManager>();
            return !largeObjectManager.IsCarrying;
        }

        #endregion

        #region Implementations

        /// <summary>
        /// Tilts the fallen tree's rigidbody 2 degrees about a horizontal axis perpendicular to the
        /// instigator-to-tree direction, so physics topples it in that direction's plane. For a
        /// direction of (1,0,0), Perpendicular gives (0,1), so the axis is (0,0,1). Freezing Y
        /// rotation stops it from spinning about the vertical. It needs the current interaction's
        /// instigator position.
        /// </summary>
        private void CreateFallenTree()
        {
            var fallenTree = Instantiate(_config.FallenTreePrefab);
            var dir = (fallenTree.transform.position - _interaction.InstigatorPos).normalized;
            var rot = Vector2.Perpendicular(new Vector2(dir.x, dir.z));
            var body = fallenTree.GetComponentInChildren<Rigidbody>();
            var axis = new Vector3(rot.x, 0, rot.y);
            var quaternion = Quaternion.AngleAxis(-2, axis);
            body.transform.localRotation = quaternion;
            body.constraints = RigidbodyConstraints.FreezeRotationY;
            fallenTree.SetActive(true);
        }

        private void CreateStump()
        {
            var stump = Instantiate(_config.StumpPrefab);
            stump.SetActive(true);
            // The stump prefab must carry a StumpInteractableManager in its container, and the
            // handler compares against this stored reference.
            _stumpManager = stump.GetContainer().GetElement<StumpInteractableManager>();
            _stumpManager.OnExtract += StumpExtractHandler;
        }

        /// <summary>
        /// Spawns at the tree's position, optionally raised by p_yOffset, and with the tree's
        /// rotation. The tree's world scale becomes the instance's local scale, so spawned pieces
        /// match scaled trees.
        /// </summary>
        private GameObject Instantiate(GameObject p_prefab, float p_yOffset = 0)
        {
            var transform = Container.GameObject.transform;
            var pos = transform.position;
            pos.y += p_yOffset;
            var instance = Container.Scene.InstantiatePrefab(p_prefab, pos, transform.rotation);
            instance.transform.localScale = transform.lossyScale;
            return instance;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The GameObject null check uses Unity's destroyed-object equality, so a stump already
        /// removed by its own depletion blocks regeneration.
        /// </summary>
        private bool CanRegenerate()
        {
            return _stumpManager != null && _stumpManager.Container.GameObject != null;
        }

        private void StumpExtractHandler(IExtractionInteractableManager p_stumpManager)
        {
            if (p_stumpManager == _stumpManager)
            {
                Destroy(Container.GameObject);
            }
        }

        #endregion
    }
}
