namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// One chunk of a manager's chunk holder.
    /// </summary>
    public interface IChunk
    {
        void OnActive();
        void OnDeactive();
        void OnUpdate(float p_deltaTime);
    }
}
