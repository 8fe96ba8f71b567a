// Stand-in for UnityEngine.Rigidbody: no simulation; it keeps its constraints and velocity.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints { get; set; }

        public Vector3 velocity { get; set; }

        // Mass is taken as 1.
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }
}
