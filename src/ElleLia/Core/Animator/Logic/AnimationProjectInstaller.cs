/*
 * Zenject installer asset that binds IAnimationProjectManager to one shared
 * AnimationProjectManager and passes the serialized config in as a constructor argument.
 */
using ElleLia.Core.Animator.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.Core.Animator.Logic
{
    /// <summary>
    /// Binds the project's animation manager as a non-lazy singleton with its config.
    /// </summary>
    [CreateAssetMenu(menuName = "Installers/Animator/Animation Project Installer", fileName = "Animation_Project_Installer")]
    public class AnimationProjectInstaller : ScriptableObjectInstaller
    {
        [SerializeField]
        private AnimationProjectConfigSO _config;

        public override void InstallBindings()
        {
            // NonLazy makes Zenject build the manager when the container is set up, instead of
            // when something first resolves it.
            Container.Bind<IAnimationProjectManager>()
                .To<AnimationProjectManager>()
                .AsSingle()
                .WithArguments(_config)
                .NonLazy();
        }
    }
}
