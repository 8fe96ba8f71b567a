using UnityEngine;
using Zenject;

namespace ElleLia.Core.Audio.Logic
{
    /// <summary>
    /// Binds the scene audio manager as a non-lazy singleton.
    /// </summary>
    [CreateAssetMenu(menuName = "Installers/Audio/Audio Scene Installer", fileName = "Audio_Scene_Installer")]
    public class AudioSceneInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<ISceneAudioManager>()
                .To<SceneAudioManager>()
                .AsSingle()
                .NonLazy();
        }
    }
}
