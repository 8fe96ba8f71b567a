using ElleLia.Core.Architecture.Data;
using Zenject;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Builds the scene container of the current project and makes it the active scene. All scene
    /// managers are created before any of them is initialized.
    /// </summary>
    public class SceneInstaller : ContainerInstaller
    {
        public ISceneContainer Container { get; private set; }

        private void Awake()
        {
            var project = ProjectContainer.Current;
            var container = new SceneContainer(project);
            Container = container;
            SceneContainer.Active = container;

            var diContainer = new DiContainer(project.DiContainer);
            diContainer.BindInstance<ISceneContainer>(container);
            Install(container, diContainer);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (SceneContainer.Active == Container)
                SceneContainer.Active = null;
        }
    }
}
