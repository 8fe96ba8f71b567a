/*
 * Creates a copy of a prefab at a position, facing along a direction, with the given local scale,
 * and destroys it after p_lifetime seconds.
 */
using UnityEngine;

namespace ElleLia.VF.Visualization.Logic
{
    /// <summary>
    /// Spawns short-lived visual effects.
    /// </summary>
    public static class VisualizationUtils
    {
        public static void SpawnVfx(GameObject p_prefab, Vector3 p_position, Vector3 p_direction, Vector3 p_scale, float p_lifetime)
        {
            var vfx = Object.Instantiate(p_prefab, p_position, Quaternion.LookRotation(p_direction));
            vfx.transform.localScale = p_scale;
            Object.Destroy(vfx, p_lifetime);
        }
    }
}
