using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// One per object: builds the object's container in the active scene when it wakes, has its
    /// container installers fill it and carries the lifecycle to its elements.
    /// </summary>
    public class ObjectInstaller : MonoBehaviour
    {
        private SceneContainer _scene;

        public IObjectContainer ObjectContainer { get; private set; }

        private void Awake()
        {
            _scene = SceneContainer.Active;
            ObjectContainer = new ObjectContainer(gameObject, _scene);
            _scene.AddObject(ObjectContainer);

            var installers = GetComponents<ObjectContainerInstaller>();
            foreach (var installer in installers)
                installer.Container = ObjectContainer;
            foreach (var installer in installers)
                installer.Install();

            ContainerLifecycle.Initialize(ObjectContainer);
        }

        private void OnEnable()
        {
            ContainerLifecycle.Enable(ObjectContainer);
        }

        private void OnDisable()
        {
            ContainerLifecycle.Disable(ObjectContainer);
        }

        private void OnDestroy()
        {
            // An object that never woke has no container.
            if (ObjectContainer == null)
                return;

            ContainerLifecycle.Dispose(ObjectContainer);
            _scene.RemoveObject(ObjectContainer);
        }
    }
}
