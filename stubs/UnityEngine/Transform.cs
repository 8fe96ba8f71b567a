// Stand-in for UnityEngine.Transform: the engine is not available here.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private Vector3 _localPosition = Vector3.zero;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;
        private Transform _parent;

        internal List<Transform> Children { get; private set; } = new List<Transform>();

        public Vector3 localPosition
        {
            get => _localPosition;
            set => _localPosition = value;
        }

        public Quaternion localRotation
        {
            get => _localRotation;
            set => _localRotation = Normalize(value);
        }

        public Vector3 localScale
        {
            get => _localScale;
            set => _localScale = value;
        }

        public Vector3 position
        {
            get => _parent is null ? _localPosition : _parent.TransformPoint(_localPosition);
            set => _localPosition = _parent is null ? value : _parent.InverseTransformPoint(value);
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
                    return _localScale;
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

        public Vector3 right => rotation * Vector3.right;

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
                _localScale = p is null ? worldScale : Divide(worldScale, p.lossyScale);
            }
            Engine.RefreshTree(gameObject);
        }

        // Changes the parent without keeping the world pose and without messages.
        internal void AttachSilently(Transform p_parent)
        {
            _parent?.Children.Remove(this);
            _parent = p_parent;
            p_parent?.Children.Add(this);
        }

        // Takes the place of the given transform (AddComponent<RectTransform> on a plain object).
        internal void TakeOver(Transform p_old)
        {
            _localPosition = p_old._localPosition;
            _localRotation = p_old._localRotation;
            _localScale = p_old._localScale;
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

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            if (relativeTo == Space.Self)
            {
                localRotation = _localRotation * turn;
            }
            else
            {
                rotation = turn * rotation;
            }
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 local = _localPosition + _localRotation * Vector3.Scale(_localScale, position);
            return _parent is null ? local : _parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 local = _parent is null ? position : _parent.InverseTransformPoint(position);
            return Divide(Quaternion.Inverse(_localRotation) * (local - _localPosition), _localScale);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

        // A vector through the whole chain of rotations and scales (no translation).
        internal Vector3 TransformVector(Vector3 p_vector)
        {
            Vector3 local = _localRotation * Vector3.Scale(_localScale, p_vector);
            return _parent is null ? local : _parent.TransformVector(local);
        }

        private static Vector3 Divide(Vector3 p_value, Vector3 p_by) => new Vector3(
            p_by.x == 0f ? 0f : p_value.x / p_by.x,
            p_by.y == 0f ? 0f : p_value.y / p_by.y,
            p_by.z == 0f ? 0f : p_value.z / p_by.z);

        private static Quaternion Normalize(Quaternion p_rotation)
        {
            float length = Mathf.Sqrt(p_rotation.x * p_rotation.x + p_rotation.y * p_rotation.y
                + p_rotation.z * p_rotation.z + p_rotation.w * p_rotation.w);
            return length < 1e-6f
                ? Quaternion.identity
                : new Quaternion(p_rotation.x / length, p_rotation.y / length, p_rotation.z / length, p_rotation.w / length);
        }
    }
}
