namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Element disposed when its container goes.
    /// </summary>
    public interface IDisposeElement
    {
        void DisposeElement();
    }
}
