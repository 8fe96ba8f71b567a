// Stand-in for UnityEngine.Collider: the engine is not available here.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public abstract Bounds bounds { get; }

        // The nearest Rigidbody on this object or a parent, as Unity attaches it.
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform current = transform; current != null; current = current.parent)
                {
                    Rigidbody body = current.GetComponent<Rigidbody>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        // Casts the ray against this collider only (layers ignored); a ray starting inside does not hit it.
        public abstract bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance);
    }
}
