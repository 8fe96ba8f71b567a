// Stand-in for UnityEngine.RaycastHit: the engine is not available here.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Vector3 normal { get; set; }

        public float distance { get; set; }

        public Collider collider { get; internal set; }

        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;

        // As in Unity: the rigidbody's transform when the collider has one, else the collider's.
        public Transform transform => rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null;
    }
}
