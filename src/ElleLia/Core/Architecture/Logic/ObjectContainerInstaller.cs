using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Creates an object's managers; its ObjectInstaller sets Container and calls Install.
    /// </summary>
    public abstract class ObjectContainerInstaller : MonoBehaviour
    {
        public IObjectContainer Container { get; internal set; }

        public abstract void Install();
    }
}
