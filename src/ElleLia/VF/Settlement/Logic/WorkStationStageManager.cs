using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Settlement.Data;
using UnityEngine;

namespace ElleLia.VF.Settlement.Logic
{
    /// <summary>
    /// Interactable work station stage: an interaction makes the instigator its User and starts
    /// the process, which runs until ExitProcess.
    /// </summary>
    public abstract class WorkStationStageManager : LogicManager<IObjectContainer>, IInteractableObjectManager
    {
        protected WorkStationStageManager(IObjectContainer p_container, WorkStationStageConfigSO p_config, WorkStationStageData p_stageData) : base(p_container)
        {
            Config = p_config;
            StageData = p_stageData;
        }

        public WorkStationStageConfigSO Config { get; }
        public WorkStationStageData StageData { get; }
        public IWorkStationUser User { get; private set; }

        public string InteractableName => StageData.Name;
        public InteractionDefinitionSO InteractionDefinition => Config.InteractionDefinition;
        public bool CanBeSelected => User == null;
        public Transform DetectableTransform => Container.GameObject.transform;

        public event Action OnInteractableUpdate;

        public void InitializeElement()
        {
            OnInitialized();
        }

        public bool TryCreateInteraction(IInteractionObjectManager p_instigator, RaycastHit p_hitData, out Interaction.Logic.Interaction p_interaction)
        {
            throw new NotImplementedException();
        }

        public void AssignToInteraction()
        {
            throw new NotImplementedException();
        }

        protected void ExitInteraction()
        {
            throw new NotImplementedException();
        }

        protected void ExitProcess()
        {
            throw new NotImplementedException();
        }

        protected virtual void OnInitialized()
        {
        }

        protected virtual void OnProcess()
        {
        }

        protected virtual void OnTick()
        {
        }
    }
}
