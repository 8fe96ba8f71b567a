using Unity.Mathematics;
using UnityEngine;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// The scene's chunk grid on the ground plane (x, z): its origin corner, chunk size and count,
    /// and how many chunks around the player's chunk are active.
    /// </summary>
    [CreateAssetMenu(menuName = "Configs/Terrain/Chunks Scene Config", fileName = "Chunks_Scene_Config")]
    public class ChunksSceneConfigSO : ScriptableObject
    {
        [SerializeField]
        private Vector3 _origin;
        [SerializeField, Min(0.01f)]
        private float _chunkSize = 32f;
        [SerializeField]
        private Vector2Int _chunksCount = new Vector2Int(16, 16);
        [SerializeField, Min(0)]
        private int _activeRadius = 1;

        public Vector3 Origin => _origin;
        public float ChunkSize => _chunkSize;
        public Vector2Int ChunksCount => _chunksCount;
        public int ActiveRadius => _activeRadius;

        public int2 CalculateIndex(Vector3 p_position)
        {
            return new int2(Mathf.FloorToInt((p_position.x - _origin.x) / _chunkSize),
                Mathf.FloorToInt((p_position.z - _origin.z) / _chunkSize));
        }

        public bool ValidateIndex(int2 p_index)
        {
            return p_index.x >= 0 && p_index.x < _chunksCount.x && p_index.y >= 0 && p_index.y < _chunksCount.y;
        }
    }
}
