namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Element initialized once its container is built.
    /// </summary>
    public interface IInitializeElement
    {
        void InitializeElement();
    }
}
