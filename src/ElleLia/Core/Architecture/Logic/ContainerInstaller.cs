using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Runs the Zenject installers of a project or scene container, then drives the lifecycle of
    /// the container's elements and ticks those that are ITickable.
    /// </summary>
    public abstract class ContainerInstaller : MonoBehaviour
    {
        [SerializeField]
        private List<ScriptableObjectInstaller> _installers = new List<ScriptableObjectInstaller>();

        private IContainer _container;

        protected void Install(IContainer p_container, DiContainer p_diContainer)
        {
            _container = p_container;
            foreach (var installer in _installers)
            {
                p_diContainer.Inject(installer);
                installer.InstallBindings();
            }
            p_diContainer.ResolveRoots();

            ContainerLifecycle.Initialize(p_container);
        }

        private void OnEnable()
        {
            ContainerLifecycle.Enable(_container);
        }

        private void OnDisable()
        {
            ContainerLifecycle.Disable(_container);
        }

        private void Update()
        {
            ContainerLifecycle.Tick(_container);
        }

        protected virtual void OnDestroy()
        {
            ContainerLifecycle.Dispose(_container);
        }
    }
}
