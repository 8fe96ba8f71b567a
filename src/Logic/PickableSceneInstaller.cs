/*
 * Binds the pickable scene manager as a single, eagerly created instance and passes it the
 * serialized scene config.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Extraction.Data;
using Zenject;

namespace ElleLia.VF.Extraction.Logic
{
    internal class PickableSceneInstaller : ScriptableObjectInstaller
    {
        [UnityEngine.SerializeField] private PickableSceneConfigSO _config;

        public override void InstallBindings()
        {
            Container.Bind<IPickableSceneManager>()
                .To<PickableSceneManager>().AsSingle()
                .WithArguments(_config)
                .NonLazy();
        }
    }
}
