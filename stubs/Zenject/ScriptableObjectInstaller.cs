// Stand-in for Zenject.ScriptableObjectInstaller: Zenject is not available here.
using UnityEngine;

namespace Zenject
{
    public class ScriptableObjectInstaller : ScriptableObject
    {
        [Inject]
        private DiContainer _container;

        protected DiContainer Container => _container;

        public virtual void InstallBindings()
        {
        }
    }
}
