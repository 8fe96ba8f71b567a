// Stand-in for UnityEngine.Rigidbody: no simulation; it keeps its settings and velocity.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints { get; set; }

        public bool isKinematic { get; set; }

        public Vector3 velocity { get; set; }

        // Mass is taken as 1; a force or acceleration acts for one frame.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            bool continuous = mode == ForceMode.Force || mode == ForceMode.Acceleration;
            velocity += continuous ? force * Time.deltaTime : force;
        }
    }
}
