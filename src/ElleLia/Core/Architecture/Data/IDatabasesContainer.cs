/*
 * Contract of the project's database container: element lookup by type and ID, and database lookup
 * by type.
 */
using System.Collections.Generic;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// The project's database assets.
    /// </summary>
    public interface IDatabasesContainer : IContainer
    {
        T GetDatabaseElement<T>(UintID p_id, bool p_required = false);
        IList<T> GetDatabasesOfType<T>();
    }
}
