using UnityEngine;
using Zenject;

namespace ElleLia.Core.Time.Logic
{
    /// <summary>
    /// Binds the project's time manager as a non-lazy singleton with its config.
    /// </summary>
    [CreateAssetMenu(menuName = "Installers/Time/Time Project Installer", fileName = "Time_Project_Installer")]
    public class TimeProjectInstaller : ScriptableObjectInstaller
    {
        [SerializeField]
        private TimeProjectConfigSO _config;

        public override void InstallBindings()
        {
            Container.Bind<ITimeProjectManager>()
                .To<TimeProjectManager>()
                .AsSingle()
                .WithArguments(_config)
                .NonLazy();
        }
    }
}
