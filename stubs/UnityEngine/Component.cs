// Stand-in for UnityEngine.Component: the engine is not available here.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        public Component()
        {
            Engine.Register(this);
        }

        public GameObject gameObject { get; private set; }

        public Transform transform => gameObject.transform;

        internal override string GetName() => gameObject.name;

        internal override void SetName(string p_name) => gameObject.name = p_name;

        // Creates a component of the given type on the given object, as the engine does (no messages).
        internal static Component Create(Type p_type, GameObject p_owner)
        {
            Component component = (Component)Activator.CreateInstance(p_type, true);
            component.gameObject = p_owner;
            Cloner.FillNullSerialized(component);
            return component;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }
}
