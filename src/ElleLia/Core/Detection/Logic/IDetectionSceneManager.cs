using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Detection.Logic
{
    /// <summary>
    /// Keeps the scene's detectable elements per type.
    /// </summary>
    public interface IDetectionSceneManager : ILogicManager<ISceneContainer>
    {
        void AddDetectableElement<T>(T p_element);
        void RemoveDetectableElement<T>(T p_element);
        IReadOnlyList<T> GetDetectableElements<T>();
    }
}
