namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Manager that lives in a container and follows its lifecycle.
    /// </summary>
    public interface ILogicManager<T> : IInitializeElement, IDisposeElement, ISwitchableElement
    {
        T Container { get; }
    }
}
