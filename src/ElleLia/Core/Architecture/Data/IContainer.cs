using System.Collections.Generic;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Holds elements (managers, databases) and finds them by type.
    /// </summary>
    public interface IContainer
    {
        IReadOnlyList<object> Elements { get; }

        T GetElement<T>(bool p_required = false);
        void AddElement(object p_element);
    }
}
