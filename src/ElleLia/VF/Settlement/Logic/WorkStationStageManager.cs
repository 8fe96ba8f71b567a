/*
 * Base for a work station stage that takes one user at a time. TryCreateInteraction refuses while
 * a user is set or when the instigator has no IWorkStationUser. AssignToInteraction subscribes
 * StartProcess, which records the user, calls OnProcess and then hands the station to the user's
 * Use. While a user is set, the installer's per-frame Tick calls OnTick; subclasses end the
 * interaction with ExitInteraction and free the station with ExitProcess.
 */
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
        private Interaction.Logic.Interaction _interaction;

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
        /// <summary>
        /// Cannot be selected while in use; only ExitProcess clears User.
        /// </summary>
        public bool CanBeSelected => User == null;
        public Transform DetectableTransform => Container.GameObject.transform;

        public event Action OnInteractableUpdate;

        public void InitializeElement()
        {
            OnInitialized();
        }

        public bool TryCreateInteraction(IInteractionObjectManager p_instigator, RaycastHit p_hitData, out Interaction.Logic.Interaction p_interaction)
        {
            p_interaction = null;
            if (User != null || p_instigator.Container.GetElement<IWorkStationUser>() == null)
                return false;

            // The interaction is kept so that AssignToInteraction, StartProcess and
            // ExitInteraction all act on the same one.
            _interaction = new Interaction.Logic.Interaction(p_instigator, this);
            p_interaction = _interaction;
            return true;
        }

        public void AssignToInteraction()
        {
            _interaction.OnStartInteraction += StartProcess;
        }

        internal void Tick()
        {
            if (User != null)
                OnTick();
        }

        protected void ExitInteraction()
        {
            // Finishing the interaction leaves User set, so ticking goes on until ExitProcess also
            // runs.
            _interaction.FinishInteraction();
            _interaction = null;
        }

        protected void ExitProcess()
        {
            User = null;
        }

        private void StartProcess()
        {
            // Unsubscribes so that StartProcess runs only once per interaction.
            _interaction.OnStartInteraction -= StartProcess;
            User = _interaction.Instigator.Container.GetElement<IWorkStationUser>();
            // OnProcess runs with User already set and before the user starts its action.
            OnProcess();
            User.Use(this);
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
