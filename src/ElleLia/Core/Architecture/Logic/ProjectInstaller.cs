using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Builds the project container: its databases and the managers its installers bind.
    /// </summary>
    public class ProjectInstaller : MonoBehaviour
    {
        [SerializeField]
        private List<ScriptableObject> _databases = new List<ScriptableObject>();
        [SerializeField]
        private List<ScriptableObjectInstaller> _installers = new List<ScriptableObjectInstaller>();

        public IProjectContainer Container { get; private set; }

        private void Awake()
        {
            var container = new ProjectContainer(new Databases(_databases));
            Container = container;
            ProjectContainer.Current = container;

            var diContainer = new DiContainer();
            container.DiContainer = diContainer;
            diContainer.BindInstance<IProjectContainer>(container);
            foreach (var installer in _installers)
            {
                diContainer.Inject(installer);
                installer.InstallBindings();
            }
            diContainer.ResolveRoots();

            ContainerLifecycle.Initialize(container);
        }

        private void OnEnable()
        {
            ContainerLifecycle.Enable(Container);
        }

        private void OnDisable()
        {
            ContainerLifecycle.Disable(Container);
        }

        private void Update()
        {
            ContainerLifecycle.Tick(Container);
        }

        private void OnDestroy()
        {
            ContainerLifecycle.Dispose(Container);
            if (ProjectContainer.Current == Container)
                ProjectContainer.Current = null;
        }
    }
}
