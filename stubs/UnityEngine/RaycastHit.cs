// Stand-in for UnityEngine.RaycastHit: the engine is not available here.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }

        public Vector3 normal { get; internal set; }

        public float distance { get; internal set; }

        public Collider collider { get; internal set; }

        // As in Unity: the transform of the collider's rigidbody (on it or a parent) when it has one, else the collider's.
        public Transform transform
        {
            get
            {
                Transform current = collider.transform;
                while (current != null && current.GetComponent<Rigidbody>() == null)
                {
                    current = current.parent;
                }
                return current ?? collider.transform;
            }
        }
    }
}
