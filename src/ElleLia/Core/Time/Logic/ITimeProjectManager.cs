using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Time.Logic
{
    /// <summary>
    /// The game's custom tick, raised once per configured number of seconds.
    /// </summary>
    public interface ITimeProjectManager : ILogicManager<IProjectContainer>
    {
        event Action OnCustomTick;
    }
}
