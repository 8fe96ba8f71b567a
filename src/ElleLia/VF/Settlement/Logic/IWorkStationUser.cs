using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.Settlement.Logic
{
    /// <summary>
    /// Something that can use a work station.
    /// </summary>
    public interface IWorkStationUser : ILogicManager<IObjectContainer>
    {
        void Use(WorkStationStageManager p_station);
    }
}
