using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Scene container; the active one receives the containers of objects that wake up.
    /// </summary>
    public class SceneContainer : ElementsContainer, ISceneContainer
    {
        private readonly List<IObjectContainer> _objects = new List<IObjectContainer>();

        public SceneContainer(IProjectContainer p_project)
        {
            Project = p_project;
        }

        // The scene in which waking objects register; set by the scene installer.
        public static SceneContainer Active { get; internal set; }

        public IProjectContainer Project { get; }
        public IReadOnlyList<IObjectContainer> Objects => _objects;

        public GameObject InstantiatePrefab(GameObject p_prefab)
        {
            return InstantiateInThisScene(p_prefab, () => Object.Instantiate(p_prefab));
        }

        public GameObject InstantiatePrefab(GameObject p_prefab, Vector3 p_position, Quaternion p_rotation)
        {
            return InstantiateInThisScene(p_prefab, () => Object.Instantiate(p_prefab, p_position, p_rotation));
        }

        public T InstantiatePrefabForManager<T>(GameObject p_prefab)
        {
            return InstantiatePrefab(p_prefab).GetContainer().GetElement<T>(true);
        }

        internal void AddObject(IObjectContainer p_object)
        {
            _objects.Add(p_object);
        }

        internal void RemoveObject(IObjectContainer p_object)
        {
            _objects.Remove(p_object);
        }

        private GameObject InstantiateInThisScene(GameObject p_prefab, System.Func<GameObject> p_instantiate)
        {
            // The copy wakes inside Instantiate, so this scene is made the active one meanwhile.
            var previous = Active;
            Active = this;
            try
            {
                var copy = p_instantiate();
                if (copy.GetComponent<Logic.ObjectInstaller>()?.ObjectContainer is ObjectContainer container)
                    container.Prefab = p_prefab;
                return copy;
            }
            finally
            {
                Active = previous;
            }
        }
    }
}
