// Stand-in for Zenject.ScriptableObjectInstaller: Zenject is not available here.
using UnityEngine;

namespace Zenject
{
    public class ScriptableObjectInstaller : ScriptableObject
    {
#pragma warning disable CS0649 // set by DiContainer.Inject
        [Inject]
        private DiContainer _container;
#pragma warning restore CS0649

        protected DiContainer Container => _container;

        public virtual void InstallBindings()
        {
        }
    }
}
