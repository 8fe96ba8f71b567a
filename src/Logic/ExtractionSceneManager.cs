/*
 * Keeps the scene's registry of extraction interactables and relays each one's extract event as
 * OnExtraction. Speed modifiers and extra loot percentages are gathered from event subscribers and
 * summed. The efficiency effect controller registered in InitializeElement is one of the speed
 * subscribers. Objects must go through AddObject and RemoveObject so the extract subscription
 * follows registry membership.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Effects.Logic;
using ElleLia.Helpers;
using ElleLia.VF.Extraction.Data;

namespace ElleLia.VF.Extraction.Logic
{
    public class ExtractionSceneManager : LogicManager<ISceneContainer>, IExtractionSceneManager
    {
        public ExtractionSceneConfigSO Config { get; }
        
        public event Action<IExtractionInteractableManager> OnExtraction;
        public event FloatDelegate<IExtractionInteractableManager> OnGetSpeedModifier;
        public event FloatDelegate<IExtractionInteractableManager> OnGetAdditionalLootPercentage;

        private readonly List<IExtractionInteractableManager> _interactableObjects = new (256);
        
        public ExtractionSceneManager(ISceneContainer p_container, ExtractionSceneConfigSO p_config) : base(p_container)
        {
            Config = p_config;
        }

        public void InitializeElement()
        {
            Container.GetElement<IEffectsSceneManager>()
                .AddEffectsController(new ExtractionEfficiencyEffectController(Container, Config.ExtractionEfficiencyEffectDef));
        }

        public void DisposeElement()
        {
            // Clears the speed-modifier subscribers, including the handler the effect controller
            // added.
            OnGetSpeedModifier = null;
        }

        /// <summary>
        /// Subscribers return offsets from a base of 1, so returns of 0.5 and 0.2 give 1.7; with no
        /// subscribers the speed is 1.
        /// </summary>
        public float GetSpeedModifier(IExtractionInteractableManager p_extractionManager)
        {
            if (OnGetSpeedModifier == null)
                return 1;
            return 1 + OnGetSpeedModifier.InvokeAllMembers(MathDelegateOperation.Plus, p_extractionManager);
        }

        /// <summary>
        /// Loot bonuses have no base, so with no subscribers the extra percentage is 0.
        /// </summary>
        public float GetAdditionalLootPercentage(IExtractionInteractableManager p_extractionManager)
        {
            if (OnGetAdditionalLootPercentage == null)
                return 0;
            return OnGetAdditionalLootPercentage.InvokeAllMembers(MathDelegateOperation.Plus, p_extractionManager); 
        }
        
        public void AddObject(IExtractionInteractableManager p_object)
        {
            // Duplicates are ignored so ExtractHandler is never subscribed twice, which would
            // raise OnExtraction twice per extraction.
            if (_interactableObjects.Contains(p_object))
                return;
            
            _interactableObjects.Add(p_object);
            
            p_object.OnExtract += ExtractHandler;
        }

        public void RemoveObject(IExtractionInteractableManager p_object)
        {
            // Only objects that were registered get unsubscribed.
            if (!_interactableObjects.Remove(p_object))
                return;
            
            p_object.OnExtract -= ExtractHandler;
        }

        /// <summary>
        /// Returns the first registered object whose config is the given group config, or null when
        /// none match.
        /// </summary>
        public IExtractionInteractableManager FindObjectByGroup(ExtractionGroupConfigSO p_groupConfig)
        {
            foreach (var interactable in _interactableObjects)
            {
                if (interactable.Config == p_groupConfig)
                    return interactable;
            }
            
            return null;
        }

        private void ExtractHandler(IExtractionInteractableManager p_object)
        {
            OnExtraction?.Invoke(p_object);
        }
    }
}
