// Stand-in for UnityEngine.BoxCollider: the engine is not available here.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        // The world-space box around it: each scaled, turned local axis adds its reach on every world axis.
        public override Bounds bounds
        {
            // In this stub the box is computed whatever the object's state, unlike Unity, whose
            // Collider.bounds is an empty box while the collider is disabled or its object
            // inactive.
            get
            {
                Vector3 reach = Vector3.zero;
                foreach (Vector3 axis in new[] { new Vector3(size.x, 0f, 0f), new Vector3(0f, size.y, 0f), new Vector3(0f, 0f, size.z) })
                {
                    Vector3 world = transform.TransformVector(axis);
                    reach += new Vector3(Mathf.Abs(world.x), Mathf.Abs(world.y), Mathf.Abs(world.z));
                }
                return new Bounds(transform.TransformPoint(center), reach);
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

            // The entered face's normal: its local axis, turned into the world.
            float side = Axis(direction, enterAxis) > 0f ? -1f : 1f;
            Vector3 normal = new Vector3(enterAxis == 0 ? side : 0f, enterAxis == 1 ? side : 0f, enterAxis == 2 ? side : 0f);
            hitInfo = new RaycastHit
            {
                point = ray.origin + ray.direction * enter,
                normal = transform.rotation * normal,
                distance = enter,
                collider = this
            };
            return true;
        }

        private static float Axis(Vector3 p_vector, int p_axis) => p_axis == 0 ? p_vector.x : p_axis == 1 ? p_vector.y : p_vector.z;
    }
}
