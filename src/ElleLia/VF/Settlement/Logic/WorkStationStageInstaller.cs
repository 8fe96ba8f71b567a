using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Settlement.Data;
using UnityEngine;

namespace ElleLia.VF.Settlement.Logic
{
    /// <summary>
    /// Installer of a work station stage object, holding its stage data; ticks its stage each frame.
    /// </summary>
    public abstract class WorkStationStageInstaller : ObjectContainerInstaller
    {
        [SerializeField]
        protected WorkStationStageData _stageData;

        private void Update()
        {
            Container?.GetElement<WorkStationStageManager>()?.Tick();
        }
    }
}
