// Stand-in for UnityEngine.GameObject: the engine is not available here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public GameObject(string name)
        {
            this.name = name;
            Components.Add(Component.Create(typeof(Transform), this));
            Engine.Register(this);
        }

        // The transform first, then the other components in the order they were added.
        internal List<Component> Components { get; } = new();

        // Set by Engine.MarkAsAsset, and while Instantiate builds a copy.
        internal bool IsAssetRoot { get; set; }

        internal bool IsAsset => IsAssetRoot || (transform.parent is Transform parent && parent.gameObject.IsAsset);

        // In the scene, not destroyed and active in hierarchy: the state in which behaviours get messages.
        internal bool IsLive => !IsDestroyed && !IsAsset && activeInHierarchy;

        public Transform transform => (Transform)Components[0];

        /// <summary>
        /// Any int is stored in this stub, while Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent is Transform parent ? parent.gameObject.activeInHierarchy : true);

        public void SetActive(bool value)
        {
            if (activeSelf == value || IsDestroyed)
            {
                return;
            }
            activeSelf = value;
            Engine.RefreshTree(this);
        }

        internal void SetActiveSilently(bool p_value) => activeSelf = p_value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            // Only m_Type0 of each RequireComponent is added in this stub, while Unity also adds
            // the types named in m_Type1 and m_Type2.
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

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => Components.Find(type.IsInstanceOfType);

        public T[] GetComponents<T>() => Components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => !includeInactive && !activeInHierarchy
            ? new T[0]
            : Components.OfType<T>().Concat(transform.Children.SelectMany(p_child => p_child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
    }
}
