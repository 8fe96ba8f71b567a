// Stand-in for UnityEngine.Component: the engine is not available here.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject _gameObject;

        public Component()
        {
            Engine.Register(this);
        }

        public GameObject gameObject => _gameObject;

        public Transform transform => _gameObject.transform;

        internal override string GetName() => _gameObject.name;

        internal override void SetName(string p_name) => _gameObject.name = p_name;

        // Creates a component of the given type on the given object, as the engine does (no messages).
        internal static Component Create(Type p_type, GameObject p_owner)
        {
            Component component = (Component)Activator.CreateInstance(p_type, true);
            component._gameObject = p_owner;
            Cloner.FillNullSerialized(component);
            return component;
        }

        public T GetComponent<T>() => _gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => _gameObject.GetComponent(type);

        public T[] GetComponents<T>() => _gameObject.GetComponents<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentsInChildren<T>(includeInactive);
    }
}
