// Stand-in for UnityEngine.Collider: the engine is not available here.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public abstract Bounds bounds { get; }

        // Casts the ray against this collider only (layers ignored); a ray starting inside does not hit it.
        public abstract bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance);
    }
}
