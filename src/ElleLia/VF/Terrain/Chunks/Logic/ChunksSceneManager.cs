using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using Unity.Mathematics;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// Each frame the chunks within ActiveRadius chunks of the player's chunk (a square) are
    /// active: its managers hear which chunks leave and enter that set, then get UpdateChunks with
    /// the active ones. The first frame with a player, and the first after a manager is added,
    /// send the whole grid: every chunk outside the set is deactivated, every chunk in it activated.
    /// </summary>
    public class ChunksSceneManager : LogicManager<ISceneContainer>, IChunksSceneManager, ITickable
    {
        private readonly ChunksSceneConfigSO _config;
        private readonly List<IChunkManager> _managers = new List<IChunkManager>();
        private HashSet<int2> _activeIndexes;

        public ChunksSceneManager(ISceneContainer p_container, ChunksSceneConfigSO p_config) : base(p_container)
        {
            _config = p_config;
        }

        public ChunksHolder<T> CreateChunkHolder<T>() where T : IChunk, new()
        {
            return new ChunksHolder<T>(_config);
        }

        public void AddManager(IChunkManager p_manager)
        {
            _managers.Add(p_manager);
            _activeIndexes = null;
        }

        public void RemoveManager(IChunkManager p_manager)
        {
            _managers.Remove(p_manager);
        }

        public void Tick()
        {
            var player = Container.Project.Player;
            if (player == null)
                return;

            var activeIndexes = GetIndexesAround(_config.CalculateIndex(player.GameObject.transform.position));
            var previousIndexes = _activeIndexes ?? new HashSet<int2>(GetAllIndexes());
            var deactivated = previousIndexes.Where(p_index => !activeIndexes.Contains(p_index)).ToArray();
            var activated = _activeIndexes == null
                ? activeIndexes.ToArray()
                : activeIndexes.Where(p_index => !_activeIndexes.Contains(p_index)).ToArray();
            _activeIndexes = activeIndexes;

            var active = activeIndexes.ToArray();
            foreach (var manager in _managers.ToArray())
            {
                if (deactivated.Length > 0)
                    manager.DeactivateChunks(deactivated);
                if (activated.Length > 0)
                    manager.ActivateChunks(activated);
                manager.UpdateChunks(Time.deltaTime, active);
            }
        }

        private HashSet<int2> GetIndexesAround(int2 p_center)
        {
            var indexes = new HashSet<int2>();
            for (int x = p_center.x - _config.ActiveRadius; x <= p_center.x + _config.ActiveRadius; x++)
            {
                for (int y = p_center.y - _config.ActiveRadius; y <= p_center.y + _config.ActiveRadius; y++)
                {
                    var index = new int2(x, y);
                    if (_config.ValidateIndex(index))
                        indexes.Add(index);
                }
            }

            return indexes;
        }

        private IEnumerable<int2> GetAllIndexes()
        {
            for (int x = 0; x < _config.ChunksCount.x; x++)
            {
                for (int y = 0; y < _config.ChunksCount.y; y++)
                {
                    yield return new int2(x, y);
                }
            }
        }
    }
}
