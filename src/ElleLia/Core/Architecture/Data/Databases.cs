/*
 * Container of database assets. GetDatabaseElement walks each IDatabase among them in the order
 * added and returns the first element of type T with the ID. GetDatabasesOfType filters the assets
 * by type.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Holds the project's database ScriptableObjects.
    /// </summary>
    public class Databases : ElementsContainer, IDatabasesContainer
    {
        public Databases(IEnumerable<ScriptableObject> p_databases)
        {
            foreach (var database in p_databases)
                AddElement(database);
        }

        // Searches the elements of every DatabaseSO for a T with the ID.
        public T GetDatabaseElement<T>(UintID p_id, bool p_required = false)
        {
            foreach (object element in Elements)
            {
                if (!(element is IDatabase database))
                    continue;

                foreach (var databaseElement in database.Elements)
                {
                    // Because the match checks T as well as the ID, different element types can
                    // share an ID. If two databases hold the same type and ID, the one added
                    // earlier wins.
                    if (databaseElement is T found && databaseElement.ElementID == p_id)
                        return found;
                }
            }

            if (p_required)
                throw new KeyNotFoundException($"No database holds a {typeof(T).Name} with ID {p_id}.");
            return default;
        }

        public IList<T> GetDatabasesOfType<T>()
        {
            // A new list on each call, empty when nothing matches.
            var databases = new List<T>();
            foreach (object element in Elements)
            {
                if (element is T database)
                    databases.Add(database);
            }

            return databases;
        }
    }
}
