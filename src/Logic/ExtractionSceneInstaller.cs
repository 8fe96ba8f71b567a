/*
 * Scriptable installer that binds the extraction scene manager as one shared instance under its
 * interface, handing it the serialized scene config.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Extraction.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.Extraction.Logic
{
    [CreateAssetMenu(menuName = "Installers/Extraction/Extraction Scene Installer", fileName = "Extraction_Scene_Installer")]
    public class ExtractionSceneInstaller : ScriptableObjectInstaller
    {
        [SerializeField]
        private ExtractionSceneConfigSO _config;
        [SerializeField]
        private TreeExtractionGroupConfigSO _treeTypeConfig;

        public override void InstallBindings()
        {
             // NonLazy makes the container build the manager during installation rather than on
             // first request.
             Container.Bind<IExtractionSceneManager>()
                 .To<ExtractionSceneManager>()
                 .AsSingle()
                 .WithArguments(_config)
                 .NonLazy();
        }
    }
}
