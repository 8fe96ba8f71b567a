using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Builds the scene container of the current project and makes it the active scene. All scene
    /// managers are created before any of them is initialized.
    /// </summary>
    public class SceneInstaller : MonoBehaviour
    {
        [SerializeField]
        private List<ScriptableObjectInstaller> _installers = new List<ScriptableObjectInstaller>();

        public ISceneContainer Container { get; private set; }

        private void Awake()
        {
            var project = ProjectContainer.Current;
            var container = new SceneContainer(project);
            Container = container;
            SceneContainer.Active = container;

            var diContainer = new DiContainer(project.DiContainer);
            diContainer.BindInstance<ISceneContainer>(container);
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
            if (SceneContainer.Active == Container)
                SceneContainer.Active = null;
        }
    }
}
