// Stand-in for UnityEngine.BoxCollider: the engine is not available here.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        // World-space box around the eight corners.
        public override Bounds bounds
        {
            get
            {
                Vector3 min = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
                Vector3 max = -min;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = center + 0.5f * new Vector3(
                        (i & 1) == 0 ? -size.x : size.x,
                        (i & 2) == 0 ? -size.y : size.y,
                        (i & 4) == 0 ? -size.z : size.z);
                    Vector3 world = transform.TransformPoint(corner);
                    min = new Vector3(Mathf.Min(min.x, world.x), Mathf.Min(min.y, world.y), Mathf.Min(min.z, world.z));
                    max = new Vector3(Mathf.Max(max.x, world.x), Mathf.Max(max.y, world.y), Mathf.Max(max.z, world.z));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }

        // Slab test in the box's local space (scale included); distances stay in world units.
        public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 localOrigin = transform.InverseTransformPoint(ray.origin);
            Vector3 origin = localOrigin - center;
            Vector3 direction = transform.InverseTransformPoint(ray.origin + ray.direction) - localOrigin;
            float enter = float.NegativeInfinity;
            float exit = float.PositiveInfinity;
            int enterAxis = -1;
            for (int axis = 0; axis < 3; axis++)
            {
                float start = Axis(origin, axis);
                float step = Axis(direction, axis);
                float half = Mathf.Abs(Axis(size, axis)) * 0.5f;
                if (step == 0f)
                {
                    if (start < -half || start > half)
                    {
                        return false;
                    }
                    continue;
                }
                float near = (-half - start) / step;
                float far = (half - start) / step;
                if (near > far)
                {
                    (near, far) = (far, near);
                }
                if (near > enter)
                {
                    enter = near;
                    enterAxis = axis;
                }
                exit = Mathf.Min(exit, far);
            }
            if (enterAxis < 0 || enter < 0f || enter > exit || enter > maxDistance)
            {
                return false;
            }

            // The face normal is the gradient of the local coordinate of the entered axis, in world space.
            Vector3 localZero = transform.InverseTransformPoint(Vector3.zero);
            Vector3 gradient = new Vector3(
                Axis(transform.InverseTransformPoint(Vector3.right) - localZero, enterAxis),
                Axis(transform.InverseTransformPoint(Vector3.up) - localZero, enterAxis),
                Axis(transform.InverseTransformPoint(Vector3.forward) - localZero, enterAxis));
            float side = Axis(direction, enterAxis) > 0f ? -1f : 1f;
            hitInfo = new RaycastHit
            {
                point = ray.origin + ray.direction * enter,
                normal = gradient.normalized * side,
                distance = enter,
                collider = this
            };
            return true;
        }

        private static float Axis(Vector3 p_vector, int p_axis) => p_axis == 0 ? p_vector.x : p_axis == 1 ? p_vector.y : p_vector.z;
    }
}
