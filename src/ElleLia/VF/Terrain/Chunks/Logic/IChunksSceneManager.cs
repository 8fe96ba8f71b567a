using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// Keeps the chunks around the player active and tells its chunk managers.
    /// </summary>
    public interface IChunksSceneManager : ILogicManager<ISceneContainer>
    {
        ChunksHolder<T> CreateChunkHolder<T>() where T : IChunk, new();
        void AddManager(IChunkManager p_manager);
        void RemoveManager(IChunkManager p_manager);
    }
}
