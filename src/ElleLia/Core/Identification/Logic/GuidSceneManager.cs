/*
 * Maps guid strings to object containers. GuidObjectInstaller registers each object when that
 * object's ObjectInstaller wakes.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Identification.Logic
{
    /// <summary>
    /// The scene's placed objects by their guid.
    /// </summary>
    public class GuidSceneManager : LogicManager<ISceneContainer>, IGuidSceneManager
    {
        private readonly Dictionary<string, IObjectContainer> _objects = new Dictionary<string, IObjectContainer>();

        public GuidSceneManager(ISceneContainer p_container) : base(p_container)
        {
        }

        public IReadOnlyDictionary<string, IObjectContainer> Objects => _objects;

        /// <summary>
        /// A repeated guid replaces the earlier container.
        /// </summary>
        public void Register(string p_guid, IObjectContainer p_object) => _objects[p_guid] = p_object;

        /// <summary>
        /// Returns null for an unknown guid, or for one whose container's GameObject is null.
        /// Objects still lists such entries.
        /// </summary>
        public IObjectContainer ResolveGuid(string p_guid) =>
            _objects.TryGetValue(p_guid, out var container) && container.GameObject != null ? container : null;
    }
}
