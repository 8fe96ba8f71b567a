/*
 * Runs one lifecycle step at a time over a container. Each method selects the elements that
 * implement one interface and calls that interface's method on them, in the order Elements yields
 * them. The container installers and ObjectInstaller call these methods from their Unity messages.
 */
using System.Linq;
using ElleLia.Core.Architecture.Data;
using Zenject;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Runs one lifecycle step on every element of a container that takes it.
    /// </summary>
    internal static class ContainerLifecycle
    {
        public static void Initialize(IContainer p_container)
        {
            // ToArray collects the matching elements before any call is made, so an element added
            // or removed by a callback does not change this pass.
            foreach (var element in p_container.Elements.OfType<IInitializeElement>().ToArray())
                element.InitializeElement();
        }

        public static void Enable(IContainer p_container)
        {
            foreach (var element in p_container.Elements.OfType<ISwitchableElement>().ToArray())
                element.EnableElement();
        }

        public static void Disable(IContainer p_container)
        {
            foreach (var element in p_container.Elements.OfType<ISwitchableElement>().ToArray())
                element.DisableElement();
        }

        public static void Dispose(IContainer p_container)
        {
            foreach (var element in p_container.Elements.OfType<IDisposeElement>().ToArray())
                element.DisposeElement();
        }

        public static void Tick(IContainer p_container)
        {
            foreach (var element in p_container.Elements.OfType<ITickable>().ToArray())
                element.Tick();
        }
    }
}
