/*
 * Zenject creates the manager once, at install time rather than on first injection, and passes the
 * serialized config as its constructor's InteractionSceneConfigSO argument.
 */
using ElleLia.VF.Interaction.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.Interaction.Logic
{
    /// <summary>
    /// Binds the scene's interaction manager as a non-lazy singleton with its config.
    /// </summary>
    [CreateAssetMenu(menuName = "Installers/Interaction/Interaction Scene Installer", fileName = "Interaction_Scene_Installer")]
    public class InteractionSceneInstaller : ScriptableObjectInstaller
    {
        /// <summary>
        /// Set in the inspector; the manager exposes it as Config, including ReachDistance.
        /// </summary>
        [SerializeField]
        private InteractionSceneConfigSO _config;

        public override void InstallBindings()
        {
            Container.Bind<IInteractionSceneManager>()
                .To<InteractionSceneManager>()
                .AsSingle()
                .WithArguments(_config)
                .NonLazy();
        }
    }
}
