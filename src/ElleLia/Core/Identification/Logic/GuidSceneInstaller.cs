using Zenject;

namespace ElleLia.Core.Identification.Logic
{
    /// <summary>
    /// Binds the scene's guid manager as a non-lazy singleton.
    /// </summary>
    public class GuidSceneInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IGuidSceneManager>().To<GuidSceneManager>().AsSingle().NonLazy();
        }
    }
}
