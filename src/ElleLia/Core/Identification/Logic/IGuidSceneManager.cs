using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Identification.Logic
{
    /// <summary>
    /// Finds the scene's placed objects by their guid.
    /// </summary>
    public interface IGuidSceneManager : ILogicManager<ISceneContainer>
    {
        IReadOnlyDictionary<string, IObjectContainer> Objects { get; }

        void Register(string p_guid, IObjectContainer p_object);
        IObjectContainer ResolveGuid(string p_guid);
    }
}
