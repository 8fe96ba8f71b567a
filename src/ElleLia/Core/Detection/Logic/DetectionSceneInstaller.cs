using UnityEngine;
using Zenject;

namespace ElleLia.Core.Detection.Logic
{
    /// <summary>
    /// Binds the scene's detection manager as a non-lazy singleton.
    /// </summary>
    [CreateAssetMenu(menuName = "Installers/Detection/Detection Scene Installer", fileName = "Detection_Scene_Installer")]
    public class DetectionSceneInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IDetectionSceneManager>()
                .To<DetectionSceneManager>()
                .AsSingle()
                .NonLazy();
        }
    }
}
