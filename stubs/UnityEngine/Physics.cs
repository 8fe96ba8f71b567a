// Stand-in for UnityEngine.Physics: no simulation; raycasts test the live colliders in world space.
namespace UnityEngine
{
    public static class Physics
    {
        // Every layer but Ignore Raycast (2).
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            bool found = false;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                if (((1 << collider.gameObject.layer) & layerMask) != 0 && collider.Raycast(ray, out RaycastHit hit, maxDistance)
                    && (!found || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
            float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);

        public static void SyncTransforms()
        {
        }

        /// <summary>
        /// The body is empty, so nothing moves and velocities are never applied, unlike Unity,
        /// where Simulate advances the physics scene by the given step.
        /// </summary>
        public static void Simulate(float step)
        {
        }
    }
}
