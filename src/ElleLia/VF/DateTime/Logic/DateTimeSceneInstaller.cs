using ElleLia.VF.DateTime.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// Binds the scene's game clock as a non-lazy singleton with its config.
    /// </summary>
    [CreateAssetMenu(menuName = "Installers/DateTime/Date Time Scene Installer", fileName = "DateTime_Scene_Installer")]
    public class DateTimeSceneInstaller : ScriptableObjectInstaller
    {
        [SerializeField]
        private DateTimeSceneConfigSO _config;

        public override void InstallBindings()
        {
            Container.Bind<IDateTimeSceneManager>()
                .To<DateTimeSceneManager>()
                .AsSingle()
                .WithArguments(_config)
                .NonLazy();
        }
    }
}
