/*
 * Base for database assets. Subclasses supply the Elements array, and lookups scan it linearly for
 * a matching UintID.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Database asset: elements looked up by their ID.
    /// </summary>
    public abstract class DatabaseSO<T> : ScriptableObject, IDatabase where T : DatabaseElementSO
    {
        public abstract T[] Elements { get; set; }

        /// <summary>
        /// Exposes the typed array through the non-generic IDatabase, so Databases can search it.
        /// </summary>
        IEnumerable<DatabaseElementSO> IDatabase.Elements => Elements;

        public T GetElementByID(UintID p_id, bool p_required = false)
        {
            foreach (var element in Elements)
            {
                // If IDs repeat, the earliest match wins.
                if (element.ElementID == p_id)
                    return element;
            }

            if (p_required)
                throw new KeyNotFoundException($"{name} has no element with ID {p_id}.");
            return null;
        }
    }
}
