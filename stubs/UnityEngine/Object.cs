// Stand-in for UnityEngine.Object: the engine is not available here.
namespace UnityEngine
{
    public class Object
    {
        private static int s_lastInstanceID;

        private int _instanceID = ++s_lastInstanceID;
        private string _name;

        internal bool IsDestroyed { get; set; }

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => _name;

        internal virtual void SetName(string p_name) => _name = p_name;

        public int GetInstanceID() => _instanceID;

        internal static bool IsAlive(Object p_object) => !ReferenceEquals(p_object, null) && !p_object.IsDestroyed;

        internal Object ShallowCopy()
        {
            Object copy = (Object)MemberwiseClone();
            copy._instanceID = ++s_lastInstanceID;
            copy.IsDestroyed = false;
            return copy;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = !IsAlive(x);
            bool yNull = !IsAlive(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => IsAlive(exists);

        public override bool Equals(object other) => (other == null || other is Object) && this == (Object)other;

        public override int GetHashCode() => _instanceID;

        public override string ToString() => $"{name} ({GetType().FullName})";

        public static void Destroy(Object obj) => Engine.ScheduleDestroy(obj, 0f);

        public static void Destroy(Object obj, float t) => Engine.ScheduleDestroy(obj, t);

        public static T Instantiate<T>(T original) where T : Object =>
            Cloner.Instantiate(original, null, false, Vector3.zero, Quaternion.identity);

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            Cloner.Instantiate(original, parent, false, Vector3.zero, Quaternion.identity);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Cloner.Instantiate(original, null, true, position, rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            Cloner.Instantiate(original, parent, true, position, rotation);

        public static T[] FindObjectsOfType<T>() => Engine.FindObjectsOfType<T>();
    }
}
