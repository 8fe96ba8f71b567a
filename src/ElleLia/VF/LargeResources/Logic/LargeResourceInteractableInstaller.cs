using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.LargeResources.Data;
using UnityEngine;

namespace ElleLia.VF.LargeResources.Logic
{
    /// <summary>
    /// Makes its object a large resource of the serialized type.
    /// </summary>
    public class LargeResourceInteractableInstaller : ObjectContainerInstaller
    {
        [SerializeField]
        private LargeResourceTypeSO _type;

        public override void Install()
        {
            new LargeResourceInteractableManager(Container, _type);
        }
    }
}
