using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Container of a loaded scene: its managers and the containers of its live objects.
    /// </summary>
    public interface ISceneContainer : IContainer
    {
        IProjectContainer Project { get; }
        IReadOnlyList<IObjectContainer> Objects { get; }

        GameObject InstantiatePrefab(GameObject p_prefab);
        GameObject InstantiatePrefab(GameObject p_prefab, Vector3 p_position, Quaternion p_rotation);
        T InstantiatePrefabForManager<T>(GameObject p_prefab);
    }
}
