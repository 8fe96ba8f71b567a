using Unity.Mathematics;
using UnityEngine;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// Chunks of one manager laid on the scene's chunk grid.
    /// </summary>
    public interface IChunksHolder
    {
        int2 CalculateIndex(Vector3 p_position);
        bool ValidateIndex(int2 p_index);
    }
}
