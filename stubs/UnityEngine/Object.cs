// Stand-in for UnityEngine.Object: the engine is not available here.
namespace UnityEngine
{
    public class Object
    {
        private string _name;

        internal bool IsDestroyed { get; set; }

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => _name;

        internal virtual void SetName(string p_name) => _name = p_name;

        internal static bool IsAlive(Object p_object) => !ReferenceEquals(p_object, null) && !p_object.IsDestroyed;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object x, Object y) => IsAlive(x) ? ReferenceEquals(x, y) : !IsAlive(y);

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => IsAlive(exists);

        public override bool Equals(object other) => (other == null || other is Object) && this == (Object)other;

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => $"{name} ({GetType().FullName})";

        public static void Destroy(Object obj) => Engine.ScheduleDestroy(obj, 0f);

        public static void Destroy(Object obj, float t) => Engine.ScheduleDestroy(obj, t);

        public static T Instantiate<T>(T original) where T : Object =>
            Cloner.Instantiate(original, null, false, Vector3.zero, Quaternion.identity);

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            Cloner.Instantiate(original, parent, false, Vector3.zero, Quaternion.identity);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Cloner.Instantiate(original, null, true, position, rotation);

        public static T[] FindObjectsOfType<T>() => Engine.FindObjectsOfType<T>();
    }
}
