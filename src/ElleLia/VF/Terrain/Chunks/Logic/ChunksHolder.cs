/*
 * Allocates a two-dimensional array sized by the config's chunk counts and fills every cell with a
 * new T at construction. Turning a position into an index and checking bounds are left to the
 * config. GetChunk indexes the array directly, while GetChunks skips invalid indexes itself.
 */
using System.Collections.Generic;
using Unity.Mathematics;
using UnityEngine;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// One chunk of type T for every cell of the scene's chunk grid.
    /// </summary>
    public class ChunksHolder<T> : IChunksHolder where T : IChunk, new()
    {
        private readonly ChunksSceneConfigSO _config;
        private readonly T[,] _chunks;

        public ChunksHolder(ChunksSceneConfigSO p_config)
        {
            _config = p_config;
            // E.g. counts of (4, 3) make 12 chunks, with x from 0 to 3 and y from 0 to 2.
            _chunks = new T[p_config.ChunksCount.x, p_config.ChunksCount.y];
            for (int x = 0; x < p_config.ChunksCount.x; x++)
            {
                for (int y = 0; y < p_config.ChunksCount.y; y++)
                {
                    _chunks[x, y] = new T();
                }
            }
        }

        public int2 CalculateIndex(Vector3 p_position)
        {
            return _config.CalculateIndex(p_position);
        }

        public bool ValidateIndex(int2 p_index)
        {
            return _config.ValidateIndex(p_index);
        }

        public T GetChunk(int2 p_index)
        {
            // There is no bounds check here, so an index outside the grid throws
            // IndexOutOfRangeException; check it with ValidateIndex first.
            return _chunks[p_index.x, p_index.y];
        }

        public IEnumerable<T> GetChunks(ref int2[] p_indexes)
        {
            // Indexes outside the grid are skipped.
            var chunks = new List<T>(p_indexes.Length);
            // The result keeps the order of the input, and a repeated index returns the same chunk
            // twice.
            foreach (var index in p_indexes)
            {
                if (ValidateIndex(index))
                    chunks.Add(GetChunk(index));
            }

            return chunks;
        }
    }
}
