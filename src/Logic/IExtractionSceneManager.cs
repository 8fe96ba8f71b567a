/*
 * Scene-level contract for extraction. It holds the scene config, tracks registered extractable
 * objects and finds one by group config. It also answers speed and additional-loot queries for a
 * given object, backed by matching FloatDelegate events, alongside an OnExtraction event.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Helpers;
using ElleLia.VF.Extraction.Data;
using System;

namespace ElleLia.VF.Extraction.Logic
{
    public interface IExtractionSceneManager : ILogicManager<ISceneContainer>
    {
        ExtractionSceneConfigSO Config { get; }

        event Action<IExtractionInteractableManager> OnExtraction;
        event FloatDelegate<IExtractionInteractableManager> OnGetSpeedModifier;
        event FloatDelegate<IExtractionInteractableManager> OnGetAdditionalLootPercentage;

        void AddObject(IExtractionInteractableManager p_object);
        void RemoveObject(IExtractionInteractableManager p_object);
        IExtractionInteractableManager FindObjectByGroup(ExtractionGroupConfigSO p_groupConfig);

        float GetSpeedModifier(IExtractionInteractableManager p_extractionManager);
        float GetAdditionalLootPercentage(IExtractionInteractableManager p_extractionManager);
    }
}
