using UnityEngine;
using Zenject;

namespace ElleLia.VF.Terrain.Chunks.Logic
{
    /// <summary>
    /// Binds the scene's chunks manager as a non-lazy singleton with its grid config.
    /// </summary>
    [CreateAssetMenu(menuName = "Installers/Terrain/Chunks Scene Installer", fileName = "Chunks_Scene_Installer")]
    public class ChunksSceneInstaller : ScriptableObjectInstaller
    {
        [SerializeField]
        private ChunksSceneConfigSO _config;

        public override void InstallBindings()
        {
            Container.Bind<IChunksSceneManager>()
                .To<ChunksSceneManager>()
                .AsSingle()
                .WithArguments(_config)
                .NonLazy();
        }
    }
}
