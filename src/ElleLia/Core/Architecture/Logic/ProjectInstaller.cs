/*
 * Builds the project container when its object wakes and publishes it as ProjectContainer.Current
 * for SceneInstaller to find. It also stores its DiContainer, which scene containers use as their
 * parent. OnDestroy disposes the container's elements and then clears Current.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Builds the project container: its databases and the managers its installers bind.
    /// </summary>
    public class ProjectInstaller : ContainerInstaller
    {
        [SerializeField]
        private List<ScriptableObject> _databases = new List<ScriptableObject>();

        public IProjectContainer Container { get; private set; }

        private void Awake()
        {
            var container = new ProjectContainer(new Databases(_databases));
            Container = container;
            ProjectContainer.Current = container;

            var diContainer = new DiContainer();
            container.DiContainer = diContainer;
            // This is bound before Install so that managers' constructors can take the
            // IProjectContainer.
            diContainer.BindInstance<IProjectContainer>(container);
            Install(container, diContainer);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Current is cleared only if it still holds this container, so a newer project's
            // container stays current.
            if (ProjectContainer.Current == Container)
                ProjectContainer.Current = null;
        }
    }
}
