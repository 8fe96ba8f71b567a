/*
 * Quest objective that counts splits of one large resource type on woodcutting stumps. Each time
 * the player starts an interaction with a stump, SplitHandler subscribes to that stump's OnSplit,
 * which the stump clears when it finishes. Each matching split raises the counter and publishes an
 * update, and reaching the target publishes completion. The counter is saved, loaded and reset
 * with the node.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Localization.Data;
using ElleLia.Core.Quests.Logic;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.LargeResources.Data;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    [NodeGroup("Extraction"), Serializable]
    public class WoodcuttingStumpQuestNode : QuestNode
    {
        [SerializeField] 
        private LargeResourceTypeSO _resourceType;

        /// <summary>
        /// Min(1) keeps the inspector value at least 1.
        /// </summary>
        [SerializeField, Min(1)]
        private int _amount = 1;
        
        private int _counter;
        private static readonly string _key = "woodcutting_stump";

        private IInteractionPlayerManager _interactionManager;

        protected override void OnInitialize(IObjectContainer p_playerContainer)
        {
            _interactionManager =
                p_playerContainer.GetElement<IInteractionPlayerManager>(true);
        }

        protected override void OnEnabled(IObjectContainer p_playerContainer)
        {
            // Interaction starts are only observed between OnEnabled and OnDisabled.
            _interactionManager.OnStartInteraction += InteractionStartedHandler;
        }

        protected override void OnDisabled(IObjectContainer p_playerContainer)
        {
            _interactionManager.OnStartInteraction -= InteractionStartedHandler;
        }

        protected override void ResetData()
        {
            _counter = 0;
        }

        private void InteractionStartedHandler(IInteractableObjectManager p_interactableManager, RaycastHit p_raycastHit)
        {
            if (p_interactableManager is not WoodcuttingStumpObjectManager stumpObjectManager)
            {
                return;
            }
            // Subscribes on every start with a stump, placing and taking included; the stump's
            // FinishInteraction drops the handler by setting OnSplit to null.
            stumpObjectManager.OnSplit += SplitHandler;
        }

        private void SplitHandler(LargeResourceTypeSO p_resourceType)
        {
            if (p_resourceType != _resourceType)
            {
                return;
            }

            _counter++;
            PublishOnUpdate();

            // With _amount 3, the third matching split makes _counter 3 and publishes completion.
            if (_counter >= _amount)
            {
                PublishOnProcess();
            }
        }
        
        public override string GetObjectiveText()
        {
            // The localized format receives the resource name, the current count and the target as
            // arguments 0, 1 and 2.
            return String.Format(LocalizationManager.GetLocalizedText("Quests", _key), _resourceType.Name,
                _counter, _amount);
        }

        protected override string SaveRegisterGuid()
        {
            return "b3178da7-9fbf-4b16-89ef-90e10b95af71";
        }
        
        protected override void OnSave(ISaveRegisterController p_register)
        {
            p_register.SetValue(0, _counter);
        }

        protected override void OnLoad(ILoadRegisterController p_register)
        {
            _counter = p_register.GetValue<int>(0);
        }
    }
}
