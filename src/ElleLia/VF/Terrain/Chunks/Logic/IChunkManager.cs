using Unity.Mathematics;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// Manager told by the chunks scene manager which chunks become active or inactive, and
    /// updated each frame with the active ones.
    /// </summary>
    public interface IChunkManager
    {
        void ActivateChunks(int2[] p_chunksIndexes);
        void DeactivateChunks(int2[] p_chunksIndexes);
        void UpdateChunks(float p_deltaTime, int2[] p_chunksIndexes);
    }
}
