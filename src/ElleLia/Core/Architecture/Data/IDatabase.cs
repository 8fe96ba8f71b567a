using System.Collections.Generic;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Any DatabaseSO, seen without its element type.
    /// </summary>
    public interface IDatabase
    {
        IEnumerable<DatabaseElementSO> Elements { get; }
    }
}
