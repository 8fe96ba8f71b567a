using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Base of the managers: registers itself with its container. The lifecycle members are explicit
    /// no-ops, reached only when a derived class has no public method of its own for them.
    /// </summary>
    public abstract class LogicManager<T> : ILogicManager<T>
    {
        protected LogicManager(T p_container)
        {
            Container = p_container;
            ((IContainer)p_container).AddElement(this);
        }

        public T Container { get; }

        protected static void Destroy(UnityEngine.Object p_object)
        {
            UnityEngine.Object.Destroy(p_object);
        }

        void IInitializeElement.InitializeElement() { }

        void IDisposeElement.DisposeElement() { }

        void ISwitchableElement.EnableElement() { }

        void ISwitchableElement.DisableElement() { }
    }
}
