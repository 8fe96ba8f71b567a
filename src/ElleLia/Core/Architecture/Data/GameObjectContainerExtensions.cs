using ElleLia.Core.Architecture.Logic;
using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Reaches a GameObject's container.
    /// </summary>
    public static class GameObjectContainerExtensions
    {
        // The container the object's ObjectInstaller built when it woke; null before that.
        public static IObjectContainer GetContainer(this GameObject p_gameObject)
        {
            return p_gameObject.GetComponent<ObjectInstaller>().ObjectContainer;
        }
    }
}
