// Stand-in for UnityEngine.Transform: the engine is not available here.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private Quaternion _localRotation = Quaternion.identity;
        private Transform _parent;

        internal List<Transform> Children { get; private set; } = new();

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation
        {
            get => _localRotation;
            set => _localRotation = Normalize(value);
        }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent is null ? value : _parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => _parent is null ? _localRotation : _parent.rotation * _localRotation;
            set => localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        // Scale of the world matrix along the object's own axes, as Unity computes it.
        public Vector3 lossyScale
        {
            get
            {
                if (_parent is null)
                {
                    return localScale;
                }
                Quaternion inverse = Quaternion.Inverse(rotation);
                return new Vector3(
                    (inverse * TransformVector(Vector3.right)).x,
                    (inverse * TransformVector(Vector3.up)).y,
                    (inverse * TransformVector(Vector3.forward)).z);
            }
        }

        public Transform parent
        {
            get => _parent;
            set => SetParent(value, true);
        }

        public int childCount => Children.Count;

        public Vector3 up => rotation * Vector3.up;

        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            if (ReferenceEquals(p, _parent))
            {
                return;
            }
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            AttachSilently(p);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                localScale = p is null ? worldScale : Divide(worldScale, p.lossyScale);
            }
            Engine.RefreshTree(gameObject);
        }

        // No world pose kept, no messages.
        internal void AttachSilently(Transform p_parent)
        {
            _parent?.Children.Remove(this);
            _parent = p_parent;
            p_parent?.Children.Add(this);
        }

        // Takes the place of the given transform (AddComponent<RectTransform> on a plain object).
        internal void TakeOver(Transform p_old)
        {
            localPosition = p_old.localPosition;
            _localRotation = p_old._localRotation;
            localScale = p_old.localScale;
            _parent = p_old._parent;
            _parent?.Children.Insert(_parent.Children.IndexOf(p_old), this);
            _parent?.Children.Remove(p_old);
            Children = p_old.Children;
            foreach (Transform child in Children)
            {
                child._parent = this;
            }
            p_old.IsDestroyed = true;
        }

        public Transform GetChild(int index) => Children[index];

        public IEnumerator GetEnumerator() => Children.ToArray().GetEnumerator();

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        /// <summary>
        /// relativeTo is ignored, so the rotation is always about the object's local axes, as Unity
        /// does for Space.Self, while Unity's Space.World rotates about the world axes instead.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self) =>
            localRotation = _localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 local = localPosition + _localRotation * Vector3.Scale(localScale, position);
            return _parent is null ? local : _parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 local = _parent is null ? position : _parent.InverseTransformPoint(position);
            return Divide(Quaternion.Inverse(_localRotation) * (local - localPosition), localScale);
        }

        internal Vector3 TransformVector(Vector3 p_vector)
        {
            Vector3 local = _localRotation * Vector3.Scale(localScale, p_vector);
            return _parent is null ? local : _parent.TransformVector(local);
        }

        private static Vector3 Divide(Vector3 p_value, Vector3 p_by) => new Vector3(
            p_by.x == 0f ? 0f : p_value.x / p_by.x,
            p_by.y == 0f ? 0f : p_value.y / p_by.y,
            p_by.z == 0f ? 0f : p_value.z / p_by.z);

        private static Quaternion Normalize(Quaternion q)
        {
            float length = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return length < 1e-6f ? Quaternion.identity : new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
    }
}
