using ElleLia.Core.Architecture.Logic;
using UnityEngine;

namespace ElleLia.Core.Identification.Logic
{
    /// <summary>
    /// Registers its placed object's container under the object's guid.
    /// </summary>
    public class GuidObjectInstaller : ObjectContainerInstaller
    {
        [SerializeField]
        private string _guid;

        public override void Install()
        {
            Container.Scene.GetElement<IGuidSceneManager>(true).Register(_guid, Container);
        }
    }
}
