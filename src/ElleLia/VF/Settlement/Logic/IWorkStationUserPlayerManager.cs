using System;

namespace ElleLia.VF.Settlement.Logic
{
    /// <summary>
    /// The player as a work station user: plays the station's action animation and reports it.
    /// </summary>
    public interface IWorkStationUserPlayerManager : IWorkStationUser
    {
        event Action OnActionEvent;
        event Action OnActionAnimationEnded;
    }
}
