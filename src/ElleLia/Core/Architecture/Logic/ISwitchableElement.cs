namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Element enabled and disabled with its container.
    /// </summary>
    public interface ISwitchableElement
    {
        void EnableElement();
        void DisableElement();
    }
}
