using UnityEngine;
using Zenject;

namespace ElleLia.Core.Effects.Logic
{
    /// <summary>
    /// Binds the effects scene manager as a non-lazy singleton, so it exists before the managers
    /// that add their effects controllers are initialized.
    /// </summary>
    [CreateAssetMenu(menuName = "Installers/Effects/Effects Scene Installer", fileName = "Effects_Scene_Installer")]
    public class EffectsSceneInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IEffectsSceneManager>()
                .To<EffectsSceneManager>()
                .AsSingle()
                .NonLazy();
        }
    }
}
