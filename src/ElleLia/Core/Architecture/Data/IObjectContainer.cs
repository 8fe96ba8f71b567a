using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Container of one scene object: its GameObject, its scene and its managers.
    /// </summary>
    public interface IObjectContainer : IContainer
    {
        GameObject GameObject { get; }
        ISceneContainer Scene { get; }
    }
}
