/*
 * Runs a chopping stump that holds at most one log. A player can place a carried log whose type
 * has a matching cutting entry, take the log back, or, with empty hands and the configured tool,
 * cut it into pieces. TryCreateInteraction checks the command index and builds a
 * WoodcuttingInteraction, and AssignToInteraction hooks its start. InteractionStartedHandler then
 * either swaps the log at once or plays a cutting animation whose named event spawns the pieces
 * and raises OnSplit. FinishInteraction resets the shared _interaction state, and Save and Load
 * persist the entry index and the placed flag.
 */
using System;
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Animator.Logic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Audio.Logic;
using ElleLia.Core.Detection.Data;
using ElleLia.Core.Save.Data;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.LargeResources.Data;
using ElleLia.VF.LargeResources.Logic;
using ElleLia.VF.Save.Logic;
using JetBrains.Annotations;
using ModestTree;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    public class WoodcuttingStumpObjectManager : LogicManager<IObjectContainer>, IWoodcuttingStumpObjectManager
    {
        private readonly WoodcuttingStumpObjectData _data;
        /// <summary>
        /// One entry per accepted log type, holding the placed object, the spawn markers and the
        /// piece prefab.
        /// </summary>
        private readonly WoodcuttingObjectData[] _cuttingDatas;
        private readonly ISceneAudioManager _audioManager;
        /// <summary>
        /// Chosen by TryChangeCuttingData when a log is placed, and kept while that log sits on the
        /// stump.
        /// </summary>
        private WoodcuttingObjectData _currentCuttingData;
        private WoodcuttingInteraction _interaction;
        /// <summary>
        /// True while a log rests on the stump; it decides between placing, taking and cutting.
        /// </summary>
        private bool _hasCuttingObject;
        private bool _wantsToCutObject;

        public string InteractableName => _data.Name;
        public bool CanBeSelected => true;
        public Transform DetectableTransform => Container.GameObject.transform;
        public InteractionDefinitionSO InteractionDefinition { get; }
        public string SaveRegisterID => "e1fa433e-ced6-4248-96bc-230a45079c6a";
        public bool CanSaveObject => true;

        public event Action<LargeResourceTypeSO> OnSplit;
        public event Action OnInteractableUpdate;
        
        public WoodcuttingStumpObjectManager([NotNull, ItemNotNull] IObjectContainer p_container, [NotNull] WoodcuttingStumpObjectData p_data)
            : base(p_container)
        {
            _data = p_data;
            _cuttingDatas = _data.CuttingDatas;
            _audioManager = Container.Scene.GetElement<ISceneAudioManager>(true);
            
            InteractionDefinition = FindInteractionDefinition();
        }

        /// <summary>
        /// Hides every placed-log object and every spawn marker; the markers only supply positions
        /// for spawned pieces.
        /// </summary>
        public void InitializeElement()
        {
            foreach (WoodcuttingObjectData data in _cuttingDatas)
            {
                data.MainObject.SetActive(false);
                foreach (GameObject element in data.Elements)
                {
                    element.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Needs _interaction from a successful TryCreateInteraction; before that it is null.
        /// </summary>
        public void AssignToInteraction()
        {
            _interaction.OnStartInteraction += InteractionStartedHandler;
        }

        public bool TryCreateInteraction(IInteractionObjectManager p_insitgator, RaycastHit p_hitData, out Interaction.Logic.Interaction p_interaction)
        {
            p_interaction = null;
            
            // Only one interaction runs at a time, and it stays set until FinishInteraction.
            if (_interaction != null)
            {
                return false;
            }
            
            ILargeResourceObjectManager largeResources =
                p_insitgator.Container.GetElement<ILargeResourceObjectManager>();
            
            if (largeResources == null)
            {
                return false;
            }

            _wantsToCutObject = false;
            IInteractionPlayerManager playerManager = p_insitgator as IInteractionPlayerManager;
            // Command 0 takes the log from an occupied stump, or, on an empty stump, places a
            // carried log whose type matches a cutting entry.
            if (playerManager.CommandIndex == 0)
            {
                if (!_hasCuttingObject &&
                    (!largeResources.IsCarrying || !TryChangeCuttingData(largeResources.CurrentType)))
                {
                    return false;
                }
            }
            else if (playerManager.CommandIndex == 1)
            {
                // Command 1 cuts, which needs a log on the stump, empty hands and a passing tool
                // check; any other command index builds a non-cutting interaction.
                if (!_hasCuttingObject || largeResources.IsCarrying || !CheckInstigatorTool(p_insitgator, out ToolItem _))
                {
                    return false;
                }
                _wantsToCutObject = true;
            }
            
            _interaction = new WoodcuttingInteraction(p_insitgator, this)
            {
                LargeResourceObjectManager = largeResources,
                CutObject = _wantsToCutObject,
                IsDelayed = false
            };
            p_interaction = _interaction;
            return true;
        }

        /// <summary>
        /// Cutting leaves the split to an animation event and the finish to the animation end,
        /// while placing and taking complete right away.
        /// </summary>
        private void InteractionStartedHandler()
        {
            if (_interaction.CutObject)
            {
                IAnimatorObjectManager animatorManager = _interaction.Instigator.Container.GetElement<IAnimatorObjectManager>(true);
                animatorManager.Play(_data.AnimationSetElement).Ended(AnimatorAnimationEndedHandler);
                animatorManager.Events.OnAnimationEvent += AnimatorEventPublishedHandler;
                return;
            }
            
            ILargeResourceObjectManager largeResources = _interaction.LargeResourceObjectManager;
            if (_hasCuttingObject)
            {
                _currentCuttingData.MainObject.SetActive(false);
                // Carried resources of another type are all dropped before the new log is given;
                // carried logs of the same type are kept.
                if (largeResources.CurrentType != _currentCuttingData.MainObjectType)
                {
                    largeResources.DropAllResources();
                }

                ILargeResourceInteractableManager resource = Container.Scene.InstantiatePrefabForManager<ILargeResourceInteractableManager>(_currentCuttingData.MainObjectPrefab);
                largeResources.TakeResource(resource);
                _hasCuttingObject = false;
            }
            else
            {
                // The placed log is turned to face the instigator before it is shown.
                RotateMainObject();
                _currentCuttingData.MainObject.SetActive(true);
                
                ILargeResourceInteractableManager resource = _interaction.LargeResourceObjectManager.GetResource();
                _interaction.LargeResourceObjectManager.DropResource(resource);
                // The carried resource is removed from the carrier and destroyed, and the stump's
                // own object stands in for it.
                UnityEngine.Object.Destroy(resource.Container.GameObject);
                
                _hasCuttingObject = true;
            }

            FinishInteraction();
        }

        private void FinishInteraction()
        {
            _interaction.FinishInteraction();
            _interaction = null;
            _wantsToCutObject = false;
            // Clears every OnSplit subscriber. The quest node adds its handler on each interaction
            // start, so handlers do not pile up across interactions.
            OnSplit = null;
        }

        private void AnimatorEventPublishedHandler(string p_eventName)
        {
            // Only the event named by the interaction's ActionEvent triggers the split; other
            // animator events are ignored.
            if (_interaction.ActionEvent.Name != p_eventName)
            {
                return;
            }
            // Unsubscribing first limits each cut to one split even if the event is published
            // again.
            _interaction.Instigator.Container.GetElement<IAnimatorObjectManager>(true).Events.OnAnimationEvent -= AnimatorEventPublishedHandler;
            _hasCuttingObject = false;
            
            if (_currentCuttingData.RotateAfterAction)
            {
                RotateMainObject();
            }
            _currentCuttingData.MainObject.SetActive(false);
            // Spawns one piece per marker at that marker's pose, detaches it from any parent and
            // pushes it along its own up axis with an impulse of 2.
            foreach (GameObject element in _currentCuttingData.Elements)
            {
                GameObject prefab = Container.Scene.InstantiatePrefab(_currentCuttingData.ElementPrefab);
                prefab.transform.parent = null;
                prefab.transform.SetPositionAndRotation(element.transform.position, element.transform.rotation);
                prefab.SetActive(true);
                Rigidbody body = prefab.GetComponent<Rigidbody>();
                Vector3 forceDirection = prefab.transform.up;
                body.AddForce(forceDirection * 2, ForceMode.Impulse);
            }

            _audioManager.Post(_data.HitSfx, Container.GameObject);
            _data.HitVfx?.Play();
            // Raised before the animation ends, so FinishInteraction has not yet cleared the
            // subscribers.
            OnSplit?.Invoke(_currentCuttingData.MainObjectType);
        }

        private void AnimatorAnimationEndedHandler()
        {
            FinishInteraction();
        }

        private void RotateMainObject()
        {
            Vector3 currentEulerAngles = _currentCuttingData.MainObject.transform.rotation.eulerAngles;
            Vector3 currentPosition = _currentCuttingData.MainObject.transform.position;
            Quaternion newRotation = GetRotation(currentPosition, currentEulerAngles, _currentCuttingData.RotationOffset);
            _currentCuttingData.MainObject.transform.rotation = newRotation;
        }
        
        /// <summary>
        /// Only the yaw is replaced; pitch and roll are kept. Atan2(x, z) gives 0° toward +Z and
        /// 90° toward +X, so an instigator 1 unit along +X from the log, with offset 0, gives a yaw
        /// of 90°.
        /// </summary>
        private Quaternion GetRotation(Vector3 p_origin, Vector3 p_eulerAngles, float p_offset = 0)
        {
            Vector3 vectorTarget = _interaction.Instigator.Container.GameObject.transform.position - p_origin;
            p_eulerAngles.y = Mathf.Atan2(vectorTarget.x, vectorTarget.z) * Mathf.Rad2Deg + p_offset;
            return Quaternion.Euler(p_eulerAngles);
        }
        
        /// <summary>
        /// No tool is required when the slot or the category is unset; otherwise a matching
        /// equipped ToolItem must exist.
        /// </summary>
        private bool CheckInstigatorTool([NotNull] IInteractionObjectManager p_instigator, out ToolItem p_tool)
        {
            p_tool = GetInstigatorTool(p_instigator);
            return _data.ToolSlot == null ||
                   _data.ToolCategory == null ||
                   p_tool != null;
        }
        
        [CanBeNull]
        private ToolItem GetInstigatorTool([NotNull] IInteractionObjectManager p_instigator)
        {
            // Returns null when no tool is configured, when there is no equipment manager or the
            // slot is empty, when the category differs, or when the item is not a ToolItem.
            if (_data.ToolSlot == null || _data.ToolCategory == null)
            {
                return null;
            }
            
            Item equippedItem = p_instigator.Container.GetElement<IEquipmentObjectManager>()?.GetItemInSlot(_data.ToolSlot);
            if (equippedItem == null || equippedItem.ItemCategory != _data.ToolCategory)
            {
                return null;
            }
            return equippedItem as ToolItem;
        }

        private InteractionDefinitionSO FindInteractionDefinition()
        {
            return Container.Scene.Project.Databases.GetElement<InteractionsDatabaseSO>(true).GetElementByID(458772u, true);
        }

        private bool TryChangeCuttingData(LargeResourceTypeSO p_largeResourceType)
        {
            // Overwrites the current entry even when nothing matches, which leaves it null.
            _currentCuttingData = GetValidCuttingData(p_largeResourceType);

            return _currentCuttingData != null;
        }

        [CanBeNull]
        private WoodcuttingObjectData GetValidCuttingData(LargeResourceTypeSO p_largeResourceType)
        {
            // The first entry whose type reference equals the carried type wins.
            foreach (WoodcuttingObjectData data in _cuttingDatas)
            {
                if (data.MainObjectType == p_largeResourceType)
                {
                    return data;
                }
            }

            return null;
        }
        
        public void Save([NotNull] ISaveRegisterController p_register)
        {
            // Slot 0 holds the index of the current entry, and slot 1 holds whether a log is on
            // the stump.
            p_register.SetValue(0, _cuttingDatas.IndexOf(_currentCuttingData));
            p_register.SetValue(1, _hasCuttingObject);
        }

        public void Load([NotNull] ILoadRegisterController p_register)
        {
            int cuttingDataIndex = p_register.GetValue<int>(0);
            _hasCuttingObject = p_register.GetValue<bool>(1);
            // Without a placed log, Load shows nothing and leaves the current entry as it was.
            if (_hasCuttingObject)
            {
                // The saved index is capped at the last entry, so index 5 with three entries
                // restores entry 2.
                _currentCuttingData = _cuttingDatas[Math.Min(cuttingDataIndex, _cuttingDatas.Length - 1)];
                _currentCuttingData.MainObject.SetActive(true);
            }
        }
    }
}
