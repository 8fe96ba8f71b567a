/*
 * Work-station stage for a windlass well that refills a linked water source when a player works
 * it. Initialization resolves the WaterCollectableInteractableManager from the water installer's
 * container. Each process subscribes one-shot handlers to the player user's animation events: the
 * action event regenerates the water, and the animation end sets a flag. The next tick sees that
 * flag and exits the interaction and then the process. Users that aren't player managers get
 * neither subscription, so this class neither refills nor exits on their behalf.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Settlement.Data;
using ElleLia.VF.Settlement.Logic;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    public class WindlassWellObjectManager : WorkStationStageManager
    {
        #region Fields

        private readonly ObjectInstaller _waterInstaller;
        private WaterCollectableInteractableManager _waterManager;
        private bool _lateExit;

        #endregion

        #region Con/Destructor

        public WindlassWellObjectManager(IObjectContainer p_container, WorkStationStageConfigSO p_config, WorkStationStageData p_stageData, ObjectInstaller p_waterInstaller) : base(p_container, p_config, p_stageData)
        {
            _waterInstaller = p_waterInstaller;
        }

        #endregion

        #region Private Methods

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _waterManager = _waterInstaller.ObjectContainer.GetElement<WaterCollectableInteractableManager>();
        }

        protected override void OnProcess()
        {
            if (User is IWorkStationUserPlayerManager manager)
            {
                manager.OnActionEvent += AnimationActionEventHandler;
                manager.OnActionAnimationEnded += AnimationActionEndedHandler;
            }
        }

        /// <summary>
        /// Exiting is done on the tick after the animation-end event rather than inside that
        /// callback. The flag is cleared after the exits so the sequence runs once per animation
        /// end.
        /// </summary>
        protected override void OnTick()
        {
            if (_lateExit)
            {
                ExitInteraction();
                ExitProcess();
                _lateExit = false;
            }
        }

        #endregion

        #region Event Handlers

        private void AnimationActionEndedHandler()
        {
            (User as IWorkStationUserPlayerManager).OnActionAnimationEnded -= AnimationActionEndedHandler;
            _lateExit = true;
        }

        /// <summary>
        /// Unsubscribes before regenerating so that repeated action events in one process refill
        /// the water only once.
        /// </summary>
        private void AnimationActionEventHandler()
        {
            (User as IWorkStationUserPlayerManager).OnActionEvent -= AnimationActionEventHandler;
            _waterManager.Regenerate();
        }

        #endregion
    }
}
