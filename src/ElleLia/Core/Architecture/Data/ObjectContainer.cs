using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Container that an ObjectInstaller builds for its GameObject.
    /// </summary>
    public class ObjectContainer : ElementsContainer, IObjectContainer
    {
        public ObjectContainer(GameObject p_gameObject, ISceneContainer p_scene)
        {
            GameObject = p_gameObject;
            Scene = p_scene;
        }

        public GameObject GameObject { get; }
        public ISceneContainer Scene { get; }
        // The prefab it was spawned from; null when placed.
        public GameObject Prefab { get; internal set; }
    }
}
