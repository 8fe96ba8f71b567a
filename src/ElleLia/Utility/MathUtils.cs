using UnityEngine;

namespace ElleLia.Utility
{
    /// <summary>
    /// Small math helpers.
    /// </summary>
    public static class MathUtils
    {
        // Between x and y, both included.
        public static int GetWithinRange(Vector2Int p_range)
        {
            return Random.Range(p_range.x, p_range.y + 1);
        }
    }
}
