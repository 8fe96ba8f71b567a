// Stand-in for UnityEngine.GameObject: the engine is not available here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private bool _activeSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Components.Add(Component.Create(typeof(Transform), this));
            Engine.Register(this);
        }

        // The transform first, then the other components in the order they were added.
        internal List<Component> Components { get; } = new List<Component>();

        // Set by Engine.MarkAsAsset, and while Instantiate builds a copy.
        internal bool IsAssetRoot { get; set; }

        internal bool IsAsset => IsAssetRoot || (transform.parent is Transform parent && parent.gameObject.IsAsset);

        // In the scene, not destroyed and active in hierarchy: the state in which behaviours get messages.
        internal bool IsLive => !IsDestroyed && !IsAsset && activeInHierarchy;

        public Transform transform => (Transform)Components[0];

        public int layer { get; set; }

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy => _activeSelf && (transform.parent is Transform parent ? parent.gameObject.activeInHierarchy : true);

        public void SetActive(bool value)
        {
            if (_activeSelf == value || IsDestroyed)
            {
                return;
            }
            _activeSelf = value;
            Engine.RefreshTree(this);
        }

        internal void SetActiveSilently(bool p_value) => _activeSelf = p_value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_Type0) == null)
                {
                    AddComponent(require.m_Type0);
                }
            }
            Component component = AddComponentSilently(componentType);
            if (component is Behaviour behaviour)
            {
                Engine.Refresh(behaviour);
            }
            return component;
        }

        // Adds the component without requirements or messages (a RectTransform replaces the Transform).
        internal Component AddComponentSilently(Type p_componentType)
        {
            if (!typeof(Transform).IsAssignableFrom(p_componentType))
            {
                Component component = Component.Create(p_componentType, this);
                Components.Add(component);
                return component;
            }
            if (p_componentType.IsInstanceOfType(transform))
            {
                return transform;
            }
            Transform replacement = (Transform)Component.Create(p_componentType, this);
            replacement.TakeOver(transform);
            Components[0] = replacement;
            return replacement;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in Components)
            {
                if (component is T match)
                {
                    return match;
                }
            }
            return default;
        }

        public Component GetComponent(Type type) => Components.Find(type.IsInstanceOfType);

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component component in Components)
            {
                if (component is T match)
                {
                    result.Add(match);
                }
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> result = new List<T>();
            CollectInChildren(result, includeInactive);
            return result.ToArray();
        }

        private void CollectInChildren<T>(List<T> p_result, bool p_includeInactive)
        {
            if (!p_includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component component in Components)
            {
                if (component is T match)
                {
                    p_result.Add(match);
                }
            }
            foreach (Transform child in transform.Children)
            {
                child.gameObject.CollectInChildren(p_result, p_includeInactive);
            }
        }
    }
}
