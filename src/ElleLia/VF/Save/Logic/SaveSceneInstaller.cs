using ElleLia.VF.Save.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.Save.Logic
{
    /// <summary>
    /// Binds the scene's save manager as a non-lazy singleton with its config.
    /// </summary>
    public class SaveSceneInstaller : ScriptableObjectInstaller
    {
        [SerializeField]
        private SaveSceneConfigSO _config;

        public override void InstallBindings()
        {
            Container.Bind<SaveSceneManager>().To<SaveSceneManager>().AsSingle().WithArguments(_config).NonLazy();
        }
    }
}
